using UnityEngine;

public class LinearMove : MonoBehaviour
{
    // Fish Animation horizontal

    // fish to animate
    [SerializeField] GameObject fish;
    [SerializeField] float speed;
    
    // limit distances
    [SerializeField] int limitRight;
    [SerializeField] int limitLeft;
    private void Start()
    {
        // the unity variable is too big... let's divide it
        speed *= 0.01f;
    }

    private void FixedUpdate()
    {
        // change the position and the image looking to the side
        fish.transform.position = new Vector2(fish.transform.position.x + speed, fish.transform.position.y);
        // Reaching either limit reverses the direction and mirrors the sprite.
        if (fish.transform.position.x >= limitRight || fish.transform.position.x <= limitLeft)
        {
            speed = -speed;
            fish.transform.localScale = new Vector2(-fish.transform.localScale.x, fish.transform.localScale.y);
        }
    }
}
