/*
 * Keeps the selected button of a scroll list in view by shifting the content one buttonHeight step
 * whenever the selection moves past either edge of a window tracked in currentHeight.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ExtrasScroll : MonoBehaviour
{
    [SerializeField]
    private RectTransform scrollRectTransform;
    [SerializeField]
    private RectTransform contentPanel;
    private RectTransform selectedRectTransform;
    public int buttonHeight;
    private GameObject lastSelected;
    /// <summary>
    /// Top of the visible window in content coordinates, starting at 0 and moving by buttonHeight
    /// per scroll step.
    /// </summary>
    private int currentHeight;

    void Start()
    {
        currentHeight = 0;
    }
 
    void Update()
    {
        GameObject selected = EventSystem.current.currentSelectedGameObject;
        if (selected == null)
        {
            return;
        }

        if (selected.transform.parent != contentPanel.transform)
        {
            return;
        }

        if (selected == lastSelected)
        {
            return;
        }

        lastSelected = selected;

        selectedRectTransform = selected.GetComponent<RectTransform>();
        
        // With a viewport 200 high and buttonHeight 50, a button at y -250 lies below 0 - 200, so
        // content rises 50 and the window top becomes -50; one step is taken per selection change.
        if(selectedRectTransform.anchoredPosition.y < currentHeight - scrollRectTransform.rect.height){
            contentPanel.anchoredPosition = new Vector2(
                contentPanel.anchoredPosition.x, 
                contentPanel.anchoredPosition.y + buttonHeight
            );
            currentHeight -= buttonHeight;
        }

        if(selectedRectTransform.anchoredPosition.y > currentHeight){
            contentPanel.anchoredPosition = new Vector2(
                contentPanel.anchoredPosition.x, 
                contentPanel.anchoredPosition.y - buttonHeight
            );
            currentHeight += buttonHeight;
        }
    }
}
