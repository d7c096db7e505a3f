/*
 * Drives a world-select screen from two text files read once in Start; the save file holds a
 * 30-line block per world, whose entries at offsets 25 to 28 are an opened flag, levels cleared,
 * score and skips. Start walks buttonList over that layout, unlocking a world in the file when the
 * previous one qualifies, hiding locked ones and colouring the rest by rank. Update reacts to the
 * selected button, whose object name is its 1-based world number, by refreshing title, thumbnail,
 * texts and tints, and maps two inputs to jumps of ten worlds.
 */
using UnityEngine;
using System.IO;
using UnityEngine.UI;
using TMPro;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
using System.Collections.Generic;
using System.Linq;


public class CircleColor : MonoBehaviour
{
    // Score stuff
    [SerializeField] private TextMeshProUGUI titleText;
    [SerializeField] private TextMeshProUGUI completedText;
    [SerializeField] private TextMeshProUGUI scoreText;
    [SerializeField] private Image worldBG;
    [SerializeField] private Image titleBG;
    [SerializeField] private Image infosBG;
    [SerializeField] private Image worldThumbnail;
    /// <summary>
    /// A world counts as cleared at this many levels; it also passes if cleared plus skips reach it
    /// and cleared is at most five short.
    /// </summary>
    public int levelsToClear;
    /// <summary>
    /// Rank thresholds are checked in order as upper bounds, so they are expected to ascend: below
    /// limit 1 is green, below 2 dark red, below 3 grey, otherwise gold.
    /// </summary>
    public int scoreLimit_1;
    public int scoreLimit_2;
    public int scoreLimit_3;
    public List<Button> buttonList = new List<Button>();
    public List<GameObject> buttonListActive = new List<GameObject>();
    public List<Sprite> thumbnailList = new List<Sprite>();
    private int _worldActive;
    [SerializeField] public GameObject changeChapter;
    private string[] scoreLine;
    private string[] nameLine;


    // Start is called before the first frame update
    void Start()
    {
        _worldActive = 0;
        string fileName = "_SaveTime.txt";  // Name of file
        string fileName2 = "_LevelNames.txt";  // Name of file
        scoreLine = System.IO.File.ReadAllLines(fileName);
        nameLine = System.IO.File.ReadAllLines(fileName2);
        for (int i = 0; i < buttonList.Count; i++)
        {
            // World i's block starts at i * 30, so world index 0 uses entries 25 to 28 and index 1
            // uses 55 to 58.
            int opened = int.Parse(scoreLine[i * 30 + 25]);
            int levelsCleared = int.Parse(scoreLine[i * 30 + 26]);
            int score = int.Parse(scoreLine[i * 30 + 27]);
            int skips = int.Parse(scoreLine[i * 30 + 28]);
            if (opened == 0)
            {
                // A locked world looks at the previous block; with levelsToClear 20, 16 cleared
                // plus 4 skips unlocks it, while 14 cleared plus 10 skips does not, being over
                // five short.
                int prev_levelsCleared = int.Parse(scoreLine[(i - 1) * 30 + 26]);
                int prev_skips = int.Parse(scoreLine[(i - 1) * 30 + 28]);
                if (prev_levelsCleared + prev_skips >= levelsToClear && prev_levelsCleared >= levelsToClear - 5)
                {
                    // lineChanger counts from 1, so line i * 30 + 26 is index i * 30 + 25, the
                    // opened flag, set to 1 in the file; the button stays visible but gets no rank
                    // colour this pass.
                    lineChanger(1, "_SaveTime.txt", (i * 30) + 26);
                }
                else
                {
                    buttonListActive[i].SetActive(false);
                }
            }
            // Cleared :
            else if (levelsCleared >= levelsToClear)
            {
                // Rank E
                if (score < scoreLimit_1)
                {
                    buttonList[i].GetComponent<Image>().color = new Color(0, 1, 0, 1);
                }
                // Rank D
                else if (score < scoreLimit_2)
                {
                    buttonList[i].GetComponent<Image>().color = new Color(0.6f, 0, 0, 1);
                }
                // Rank C
                else if (score < scoreLimit_3)
                {
                    buttonList[i].GetComponent<Image>().color = new Color(0.6f, 0.6f, 0.7f, 1);
                }
                else
                {
                    // Rank A
                    buttonList[i].GetComponent<Image>().color = new Color(1, 0.9f, 0, 1);
                }
            }
            else if (levelsCleared + skips >= levelsToClear && levelsCleared >= levelsToClear - 5)
            {
                // Passed with skips but not fully cleared shows light blue; any other opened world
                // keeps its default colour.
                buttonList[i].GetComponent<Image>().color = new Color(0.5f, 0.5f, 1, 1);
            }
        }

        // If replay is on (_worldActive = 0)
        if (int.Parse(scoreLine[325]) == 1)
        {
            // Index 325 is 10 * 30 + 25, the opened flag of the world at button index 10, so the
            // chapter switch appears once that world is open.
            changeChapter.SetActive(true);
        }

    }

    public void GoToWorld(string sceneName)
    {
        SceneManager.LoadScene(sceneName);
    }

    // Position in file (beginning at 1)
    static void lineChanger(int newTime, string fileName, int line_to_edit)
    {
        // Rewrites the whole file with one line replaced; line_to_edit is 1-based, so 26 edits
        // index 25, and a number past the end throws.
        string[] arrLine = File.ReadAllLines(fileName);
        arrLine[line_to_edit - 1] = newTime.ToString("0");
        File.WriteAllLines(fileName, arrLine);
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape) || Input.GetButtonUp("Cancel"))
        {
            SceneManager.LoadScene(0);
        }
        // O to Replay || M to Level 10 || H to Level 21
        if (Input.GetKeyUp(KeyCode.Q) || Input.GetButtonUp("Run"))
        {
            // If not world 20 or 21
            if (_worldActive <= 10 && int.Parse(scoreLine[((_worldActive + 9) * 30) + 25]) == 1)
            {
                // Button index _worldActive + 9 is world _worldActive + 10, gated by its opened
                // flag; world 3 jumps to buttonList[12] only if entry 12 * 30 + 25 is 1.
                DestinationButton(buttonList[_worldActive + 9]);
            }
            // If world 20 or 21
            else if (_worldActive > 10 && int.Parse(scoreLine[625]) == 1)
            {
                // Above world 10 the jump targets buttonList[20], world 21, whose opened flag is
                // entry 625 = 20 * 30 + 25.
                DestinationButton(buttonList[20]);
            }
        }

        // D to MainMenu || N to Level 11 || G to Level 1
        if (Input.GetKeyUp(KeyCode.D) || Input.GetButtonUp("Return"))
        {
            // If not first level
            if (_worldActive - 10 > 0)
            {
                // If level 11-20, go to level 1
                if (_worldActive > 20)
                {
                    // Above world 20 this goes back to buttonList[10], world 11; worlds 11 to 20
                    // go to their number minus ten, so 15 selects buttonList[4], world 5; worlds 1
                    // to 10 do nothing.
                    DestinationButton(buttonList[10]);
                }
                // If level 1-10, go to MainMenu
                else
                {
                    DestinationButton(buttonList[_worldActive - 11]);
                }
            }
        }

        // Shows world score screen
        if (EventSystem.current.currentSelectedGameObject != null && int.Parse(EventSystem.current.currentSelectedGameObject.name) != _worldActive)
        {
            // Runs only when the selection changes; every selectable object here needs an integer
            // name, or int.Parse throws.
            _worldActive = int.Parse(EventSystem.current.currentSelectedGameObject.name);
            int cleared = int.Parse(scoreLine[(_worldActive - 1) * 30 + 26]);
            int score = int.Parse(scoreLine[(_worldActive - 1) * 30 + 27]);
            int skips = int.Parse(scoreLine[(_worldActive - 1) * 30 + 28]);
            // The title of world n sits at index 574 + n of the names file, so world 1 reads index
            // 575.
            titleText.text = nameLine[574 + _worldActive];

            worldThumbnail.sprite = thumbnailList[_worldActive - 1];
            // Uncleared worlds show plain counts with blue tints if the skip rule passes and white
            // otherwise; cleared worlds show a count out of a fixed 25 and the score against the
            // next threshold.
            if (cleared < levelsToClear)
            {
                if (cleared + skips >= levelsToClear && cleared >= levelsToClear - 5)
                {
                    worldBG.GetComponent<Image>().color = new Color(0.5f, 0.5f, 1, 0.3f);
                    titleBG.GetComponent<Image>().color = new Color(0.5f, 0.5f, 1, 0.8f);
                    infosBG.GetComponent<Image>().color = new Color(0.5f, 0.5f, 1, 0.8f);
                }
                else
                {
                    worldBG.GetComponent<Image>().color = new Color(1, 1, 1, 0.3f);
                    titleBG.GetComponent<Image>().color = new Color(1, 1, 1, 0.8f);
                    infosBG.GetComponent<Image>().color = new Color(1, 1, 1, 0.8f);
                }
                completedText.text = "Levels cleared : " + cleared.ToString("0") + "/" + levelsToClear.ToString("0");
                scoreText.text = "World score : " + score.ToString("0");
            }
            else
            {
                completedText.text = "Levels cleared : " + cleared.ToString("0") + "/25";
                if (score < scoreLimit_1)
                {
                    worldBG.GetComponent<Image>().color = new Color(0, 1, 0, 0.3f);
                    titleBG.GetComponent<Image>().color = new Color(0, 1, 0, 0.8f);
                    infosBG.GetComponent<Image>().color = new Color(0, 1, 0, 0.8f);
                    scoreText.text = "World score : " + score.ToString("0") + "/" + scoreLimit_1.ToString("0");
                }
                else if (score < scoreLimit_2)
                {
                    worldBG.GetComponent<Image>().color = new Color(0.6f, 0, 0, 0.3f);
                    titleBG.GetComponent<Image>().color = new Color(0.6f, 0, 0, 0.8f);
                    infosBG.GetComponent<Image>().color = new Color(0.6f, 0, 0, 0.8f);
                    scoreText.text = "World score : " + score.ToString("0") + "/" + scoreLimit_2.ToString("0");
                }
                else
                {
                    // A score at or above scoreLimit_2 is shown against scoreLimit_3 either way;
                    // limits 100, 200, 300 with score 350 read 350/300 on gold.
                    scoreText.text = "World score : " + score.ToString("0") + "/" + scoreLimit_3.ToString("0");
                    if (score < scoreLimit_3)
                    {
                        worldBG.GetComponent<Image>().color = new Color(0.6f, 0.6f, 0.7f, 0.3f);
                        titleBG.GetComponent<Image>().color = new Color(0.6f, 0.6f, 0.7f, 0.8f);
                        infosBG.GetComponent<Image>().color = new Color(0.6f, 0.6f, 0.7f, 0.8f);
                    }
                    else
                    {
                        worldBG.GetComponent<Image>().color = new Color(1f, 0.9f, 0, 0.3f);
                        titleBG.GetComponent<Image>().color = new Color(1f, 0.9f, 0, 0.8f);
                        infosBG.GetComponent<Image>().color = new Color(1f, 0.9f, 0, 0.8f);
                    }
                }
            }
        }
    }

    public void DestinationButton(Button destinationButton)
    {
        // Selecting a button makes it the EventSystem's current object, which Update then picks up
        // to refresh the panels.
        destinationButton.Select();
    }
}
