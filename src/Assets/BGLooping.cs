using UnityEngine;
using UnityEngine.UI;


public class BGLooping : MonoBehaviour
{
    [SerializeField] private RawImage _img;       // Image for background
    [SerializeField] private float _x;
    [SerializeField] private float _y;

    void Update()
    {
        // The offset moves by _x/100 and _y/100 UV units per second; the size never changes.
        _img.uvRect = new Rect(_img.uvRect.position + new Vector2(_x*0.01f, _y*0.01f) * Time.deltaTime, _img.uvRect.size);
        // Scrolling the Image's uvRect (using X and Y value)
    }
}
