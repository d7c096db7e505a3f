using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.IO;
using UnityEngine.SceneManagement;
using System.Collections.Generic;

public class ExtrasMenu : MonoBehaviour
{
    public GameObject MainCanvas;
    public List<GameObject> CanvasList = new List<GameObject>();
    public List<Button> firstButtonList = new List<Button>();

    /// <summary>
    /// Level 21 is completed at begining, skip main menu any level is complete
    /// </summary>
    void Start()
    {
        string fileName = "_SaveTime.txt";  // Name of file
        string[] arrLine = File.ReadAllLines(fileName);
        // arrLine needs at least 692 lines; a value of 2 at index 691 opens canvas 2 directly.
        if (int.Parse(arrLine[691]) == 2)
        {
            GoToCanvas(2);
        }
    }

    /// <summary>
    /// Go to the menu or main menu with escape (keyboard) or B (controller)
    /// </summary>
    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape) || Input.GetButtonUp("Cancel"))
        {
            ReturnToMenu();
        }
    }

    /// <summary>
    /// Change canvas and select play button on canvas
    /// </summary>
    /// <param name="canvas_id"></param> right Canvas
    public void GoToCanvas(int canvas_id)
    {
        MainCanvas.SetActive(false);
        // canvas_id indexes both lists, so CanvasList and firstButtonList must share one order.
        CanvasList[canvas_id].SetActive(true);
        firstButtonList[canvas_id].Select();
    }

    /// <summary>
    /// Go to previous Scene
    /// </summary>
    public void ReturnToMenu()
    {
        // Loads build index 0 regardless of which scene opened this one.
        SceneManager.LoadScene(0);
    }
}
