/*
 * Drives a level-select screen from six line-based text files read once in Start and indexed by
 * world and level. Start tints each level button from its saved time against up to three target
 * times, totals completed levels, checkpoint levels and a score, and writes those totals plus a
 * mode flag back into the save file. Update reacts to cancel and mode-toggle input and, when the
 * selected button changes, fills the info panel using that button's name as a 1-based level
 * number. lineChanger is the only writer and rewrites the whole save file on every call.
 */
using System.IO;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections.Generic;

public class LevelSelect : MonoBehaviour
{
    // Text for Level Information
    [SerializeField] TextMeshProUGUI titleText;
    [SerializeField] TextMeshProUGUI levelCompletedText;
    [SerializeField] TextMeshProUGUI scoreText;
    [SerializeField] Image bgLevel;
    [SerializeField] TextMeshProUGUI nameLevel;
    [SerializeField] Image difficultyPin;
    [SerializeField] TextMeshProUGUI pbLevel;
    [SerializeField] TextMeshProUGUI ttbLevel;
    [SerializeField] TextMeshProUGUI ttbeLevel;
    [SerializeField] Image ttbuBG;
    [SerializeField] Image ttbuClock;
    [SerializeField] TextMeshProUGUI ttbuLevel;
    /// <summary>
    /// Position i in this list is paired with file entry (worldID - 1) * 30 + i, so list order must
    /// match level order.
    /// </summary>
    public List<GameObject> buttonList = new List<GameObject>();

    // Sprites for different states
    public List<Sprite> bannerspriteList = new List<Sprite>();
    /// <summary>
    /// Update picks a sprite by parsing the difficulty entry and subtracting one, so a stored "1"
    /// selects element 0.
    /// </summary>
    public List<Sprite> difficultyPinsList = new List<Sprite>();

    // MODE Stuff
    [SerializeField] Image cpBG;
    [SerializeField] Image cpBGBG;
    [SerializeField] TextMeshProUGUI cpText;
    /// <summary>
    /// A stored 2 is read as 0 in Start, and the Tab/Run toggle only ever produces 0 or 1.
    /// </summary>
    int modeType; // 0 = CP Off, 1 = CP On

    // Informations about challenges
    public int worldID;
    /// <summary>
    /// Once levelsCompleted reaches this, the score text moves on to the next score limit not yet
    /// reached.
    /// </summary>
    public int levelsToClear;
    public int scoreLimit_1, scoreLimit_2, scoreLimit_3;

    // Id of the level curently pointed at
    private int _levelActive;

    //lines of documents
    // Level name
    string[] levelLine;
    // The difficulty (0 to 4)
    string[] difficultyLine;
    // The time in the Save (mutiple x for multiple levels)
    string[] pbLine;
    // The time to get (1 level)
    string[] ttbLine;
    // The time to get  Expert (1 level)
    string[] ttbeLine;
    // The time to get  Ultimate 
    string[] ttbuLine;

    /// <summary>
    /// The arrays are filled before anything else runs, and Update indexes them, so Update relies
    /// on Start having read every file.
    /// </summary>
    void Start()
    {
        // By default, the level not loaded will be the first.
        _levelActive = 0;

        // Assign each txt variable.
        string txtLevelNames = "_LevelNames.txt";
        // These relative paths resolve against the process working directory, not the Assets
        // folder.
        string txtLevelDifficulty = "_LevelDifficulty.txt";
        string txtSaveTimes = "_SaveTime.txt";
        string txtLevelTTB = "_TimeToBeat.txt";
        string txtLevelTTBE = "_TimeToBeatExpert.txt";
        string txtLevelTTBU = "_TimeToBeatUltimate.txt";

        // Each file is read line by line so we can get the elements by using their index.
        levelLine = File.ReadAllLines(txtLevelNames);
        difficultyLine = File.ReadAllLines(txtLevelDifficulty);
        pbLine = File.ReadAllLines(txtSaveTimes);
        ttbLine = File.ReadAllLines(txtLevelTTB);
        ttbeLine = File.ReadAllLines(txtLevelTTBE);
        ttbuLine = File.ReadAllLines(txtLevelTTBU);


        int levelsCompleted = 0;
        int levelsCheckpoint = 0;
        int score = 0;
        // change the color if the level is completed
        for (int i = 0; i < buttonList.Count; i++)
        {
            // Each world takes a block of 30 entries, e.g. worldID 2 and i 3 read index 33.
            string saveTime = pbLine[(worldID-1) * 30 + i];
            string ttb = ttbLine[(worldID - 1) * 30 + i];
            string ttbe = ttbeLine[(worldID - 1) * 30 + i];
            string ttbu = ttbuLine[(worldID - 1) * 30 + i];
            // An empty target time leaves the button greyed and half transparent, and it counts
            // toward nothing.
            if (ttb == "")
            {
                buttonList[i].GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
                continue;
            }
            // A level with no saved time is tinted pale and counts toward nothing.
            if (saveTime == "")
            {
                buttonList[i].GetComponent<Image>().color = new Color(1,0.9f,1, 1f);
                continue;
            }
            // "CP" counts only toward levelsCheckpoint, never toward completion or score.
            if (saveTime == "CP")
            {
                buttonList[i].GetComponent<Image>().color = new Color(0.5f,0.5f,1, 1f);
                ++levelsCheckpoint;
                continue;
            }

            levelsCompleted++;

            // Saved times are compared as lower-is-better: a time above ttb only earns 1 point.
            if (float.Parse(saveTime) > float.Parse(ttb))
            {
                buttonList[i].GetComponent<Image>().color = new Color(0f,0.7f,0f, 1f);
                score += 1;
            }
            else
            {
                if (float.Parse(saveTime) <= float.Parse(ttb))
                {
                    buttonList[i].GetComponent<Image>().color = new Color(0.4f, 0f, 0f, 1f);
                    score += 2;
                }
                // These checks add up and the last one met sets the colour, e.g. save 40 with
                // targets 50, 45, 42 gives 2 + 3 + 5 = 10 points and gold.
                if (float.Parse(saveTime) <= float.Parse(ttbe))
                {
                    buttonList[i].GetComponent<Image>().color = new Color(0.6f, 0.6f, 0.7f, 1f);
                    score += 3;
                }
                // The ultimate target may be empty, and the empty check runs first so float.Parse
                // never sees an empty string.
                if (ttbu != "" && float.Parse(saveTime) <= float.Parse(ttbu))
                {
                    buttonList[i].GetComponent<Image>().color = new Color(0.9f, 0.8f, 0f, 1f);
                    score += 5;
                }
            }
        }

        // Assing the title text and the completion text
        titleText.text = levelLine[574 + worldID];

        if (levelsCompleted < levelsToClear)
        {
            levelCompletedText.text = "Levels : " + levelsCompleted.ToString("0") + "/" + levelsToClear.ToString("0");
            scoreText.text = "Score : " + score.ToString("0") + "/" + scoreLimit_1.ToString("0");
        } else
        {
            levelCompletedText.text = "Levels : " + levelsCompleted.ToString("0") + "/"+ 25;
            // Shows the first limit the score is still below, e.g. limits 20, 40, 60 and score 45
            // show "/60".
            if (score<scoreLimit_1)
            {
                scoreText.text = "Score : " + score.ToString("0") + "/" + scoreLimit_1.ToString("0");
            } else if (score<scoreLimit_2)
            {
                scoreText.text = "Score : " + score.ToString("0") + "/" + scoreLimit_2.ToString("0");
            } else
            {
                scoreText.text = "Score : " + score.ToString("0") + "/" + scoreLimit_3.ToString("0");
            }
        }
        // setting the variables to equal the save
        // completed levels, score and checkpoint levels
        lineChanger(1, txtSaveTimes, (worldID - 1) * 30 + 26);
        // Each call re-reads and rewrites the whole file, and pbLine keeps the values read at the
        // top of Start. Because lineChanger subtracts one, offset 27 writes index (worldID - 1) *
        // 30 + 26.
        lineChanger(levelsCompleted, txtSaveTimes, (worldID - 1) * 30 + 27);
        lineChanger(score, txtSaveTimes, (worldID - 1) * 30 + 28);
        lineChanger(levelsCheckpoint, txtSaveTimes, (worldID - 1) * 30 + 29);

        // Update Mode
        modeType = int.Parse(pbLine[691]);
        // The mode read here is written straight back by ChangeMode, so opening the screen also
        // rewrites the save.
        if (modeType == 2) modeType = 0;
        ChangeMode();
    }

    public void GoToLevel(string sceneName)
    {
        SceneManager.LoadScene(sceneName);
    }

    /// <summary>
    /// line_to_edit is 1-based: 692 replaces array index 691. The value is written with no
    /// decimals.
    /// </summary>
    static void lineChanger(int newTime, string fileName, int line_to_edit)
    {
        string[] arrLine = File.ReadAllLines(fileName);
        arrLine[line_to_edit - 1] = newTime.ToString("0");
        // Let's keep numbers saves no decimal
        File.WriteAllLines(fileName, arrLine);
    }
    /// <summary>
    /// Polls input each frame and refreshes the info panel only when the selected object changes,
    /// not every frame.
    /// </summary>
    void Update()
    {
        if (Input.GetButtonUp("Cancel") || Input.GetKeyUp(KeyCode.Escape))
        {
            SceneManager.LoadScene("WorldSelect");
        }

        if (Input.GetButtonUp("Run") || Input.GetKeyUp(KeyCode.Tab))
        {
            // Flips between 0 and 1 and saves the new mode at once through ChangeMode.
            modeType = (modeType+1)%2;
            ChangeMode();
        }

        // if the pointed level is changed
        if (EventSystem.current.currentSelectedGameObject != null && int.Parse(EventSystem.current.currentSelectedGameObject.name) != _levelActive)
        {
            // update the level
            _levelActive = int.Parse(EventSystem.current.currentSelectedGameObject.name);

            // get the level upgraded infos
            string difficultyStr = difficultyLine[(worldID - 1) * 30 + _levelActive - 1];
            // The selected button's name is parsed as a 1-based level number, so a button named
            // "3" in world 1 reads index 2.
            string saveTime = pbLine[(worldID - 1) * 30 + _levelActive - 1];
            string timeToBeat = ttbLine[(worldID - 1) * 30 + _levelActive - 1];
            string timeToBeatE = ttbeLine[(worldID - 1) * 30 + _levelActive - 1];
            string timeToBeatU = ttbuLine[(worldID - 1) * 30 + _levelActive - 1];

            // set the level name and time
            nameLevel.text = levelLine[(worldID - 1) * 25 + _levelActive - 1];
            // Empty or "CP" saves are shown as they are.
            pbLevel.text = saveTime;
            ttbLevel.text = timeToBeat;
            ttbeLevel.text = timeToBeatE;
            ttbuLevel.text = timeToBeatU;

            //Change the colors if the time is beaten
            if (saveTime == "")
            {
                // Every branch except the last hides the ultimate time display by setting alpha to
                // 0.
                bgLevel.GetComponent<Image>().color = new Color(0.8f, 0.8f, 0.8f, 1f);
                bgLevel.sprite = bannerspriteList[0];

                // UltimateHolder
                ttbuBG.GetComponent<Image>().color = new Color(0,0,0,0f);
                ttbuClock.GetComponent<Image>().color = new Color(0, 0, 0, 0f);
                ttbuLevel.color = new Color(0, 0, 0, 0f);
            }
            else if (saveTime =="CP")
            {
                bgLevel.GetComponent<Image>().color = new Color(0.5f, 0.5f, 1f, 1f);
                bgLevel.sprite = bannerspriteList[0];

                // UltimateHolder
                ttbuBG.GetComponent<Image>().color = new Color(0, 0, 0, 0f);
                ttbuClock.GetComponent<Image>().color = new Color(0, 0, 0, 0f);
                ttbuLevel.color = new Color(0, 0, 0, 0f);
            }
            else if (float.Parse(saveTime) > float.Parse(timeToBeat))
            {
                bgLevel.GetComponent<Image>().color = new Color(0f, 0.7f, 0f, 1f);
                bgLevel.sprite = bannerspriteList[1];

                // UltimateHolder
                ttbuBG.GetComponent<Image>().color = new Color(0, 0, 0, 0f);
                ttbuClock.GetComponent<Image>().color = new Color(0, 0, 0, 0f);
                ttbuLevel.color = new Color(0, 0, 0, 0f);
            }
            else if (float.Parse(saveTime) > float.Parse(timeToBeatE))
            {
                // Reached when the save beats the basic target but not the expert one, giving
                // banner sprite 2.
                bgLevel.GetComponent<Image>().color = new Color(0.4f, 0f, 0f, 1f);
                bgLevel.sprite = bannerspriteList[2];

                // UltimateHolder
                ttbuBG.GetComponent<Image>().color = new Color(0, 0, 0, 0f);
                ttbuClock.GetComponent<Image>().color = new Color(0, 0, 0, 0f);
                ttbuLevel.color = new Color(0, 0, 0, 0f);
            }
            else // if in Ultimate
            {
                // Beating the expert target reveals the ultimate display even when no ultimate
                // time exists.
                ttbuBG.GetComponent<Image>().color = new Color(0.9f, 0.6f, 0f, 1f);
                ttbuClock.GetComponent<Image>().color = new Color(1, 1, 1, 1f);
                ttbuLevel.color = new Color(0, 0, 0, 1);
                // An empty ultimate target is treated as not beaten, so banner 3 is shown.
                if (timeToBeatU == "" || float.Parse(saveTime) > float.Parse(timeToBeatU))
                {
                    bgLevel.GetComponent<Image>().color = new Color(0.6f, 0.6f, 0.7f, 1f);
                    bgLevel.sprite = bannerspriteList[3];
                }
                else // Ultimate
                {
                    bgLevel.GetComponent<Image>().color = new Color(0.9f, 0.8f, 0f, 1f);
                    bgLevel.sprite = bannerspriteList[4];
                }
            }

            // change the pin sprite
            difficultyPin.sprite = difficultyPinsList[int.Parse(difficultyStr) - 1];
        }
    }

    /// <summary>
    /// Tints both backgrounds and sets the label for mode 1 or any other value, then saves modeType
    /// to array index 691 of the save file.
    /// </summary>
    void ChangeMode()
    {
        if (modeType == 1)
        {
            cpBG.GetComponent<Image>().color = new Color(0, 0.7f, 0, 1);
            cpText.text = "CP ON";
            cpBGBG.GetComponent<Image>().color = new Color(0, 0.7f, 0, 1);
        } else
        {
            cpBG.GetComponent<Image>().color = new Color(0.7f, 0f, 0f, 1);
            cpText.text = "CP OFF";
            cpBGBG.GetComponent<Image>().color = new Color(0.7f, 0f, 0f, 1);
        }

        // change the line of the mode from the save
        lineChanger(modeType, "_SaveTime.txt", 691 + 1);
    }
}
