using UnityEngine;

public class LevitateAnimation : MonoBehaviour
{
    // Sinus animation with the main Menu buttons and the star image
    [SerializeField] GameObject anima;
    [SerializeField] float speed;
    [SerializeField] float amplitude;
    [SerializeField] float offset;

    [SerializeField] bool xAxis;
    [SerializeField] bool circle;

    Vector2 _animaPosition;

    float elapsedTime;

    // Start is called before the first frame update
    void Start()
    {
        // The position is captured once, and each frame overwrites the position with an offset
        // from it.
        _animaPosition = anima.transform.position;

        elapsedTime = 0;
    }

    // Update is called once per frame
    void Update()
    {
        elapsedTime += Time.deltaTime;

        // the amplitude changes with sinus
        float sin_t = Mathf.Sin((offset * Mathf.PI) + elapsedTime * speed) * amplitude;
        float cos_t = Mathf.Cos((offset * Mathf.PI) + elapsedTime * speed) * amplitude;

        // only use certain axis
        if (xAxis)
        {
            if (circle)
            {
                // sin on x and cos on y trace a circle of radius amplitude. Negating cos reverses
                // the direction of travel.
                anima.transform.position = new Vector2(_animaPosition.x + sin_t, _animaPosition.y - cos_t);
            }
            else
            {
                anima.transform.position = new Vector2(_animaPosition.x + sin_t, _animaPosition.y);
            }
        } else
        {
            if (circle)
            {
                anima.transform.position = new Vector2(_animaPosition.x + sin_t, _animaPosition.y + cos_t);
            } else
            {
                anima.transform.position = new Vector2(_animaPosition.x, _animaPosition.y + sin_t);
            }
        }
    }
}
