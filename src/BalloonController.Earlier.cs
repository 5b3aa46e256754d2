/*
 * Steers the player's balloon. Holding Space pushes it up, while A and D build a sideways wind
 * value that is applied as a force every frame and picks the left, right or neutral sprite by its
 * sign. Triggers the balloon enters are deactivated, and any collision shows the dead sprite and
 * reports the loss to GameController.
 */
using UnityEngine;

public class BalloonController : MonoBehaviour
{
    private Rigidbody2D body;
    private float wind = 0f;
    private Vector3 start;

    private SpriteRenderer spriteRenderer;
    public Sprite baloonSprite;
    public Sprite baloonSprite_dead;
    public Sprite baloonSprite_left;
    public Sprite baloonSprite_right;
    
    void Start()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();
        body = GetComponent<Rigidbody2D>();
        start = transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKey(KeyCode.Space))
        {
            body.AddForce(new Vector2(0, 15) * 25000 * Time.deltaTime);
        }

        if (Input.GetKey(KeyCode.A))
        {
            wind -= 1.2f * Time.deltaTime;
        }

        if (Input.GetKey(KeyCode.D))
        {
            wind += 1.2f * Time.deltaTime;
        }

        // Pressing against the current wind drops it to zero at once rather than reversing it
        // slowly. Holding A and D together always ends at zero.
        if (wind > 0 && Input.GetKey(KeyCode.A))
        {
            wind = 0;
        }
        if (wind < 0 && Input.GetKey(KeyCode.D))
        {
            wind = 0;
        }

        
        body.AddForce(new Vector2(wind, 0) * 175  * Time.deltaTime);
        
        if (wind == 0) {
            spriteRenderer.sprite = this.baloonSprite;            
        }
        else if (wind > 0) {
            spriteRenderer.sprite = this.baloonSprite_right;
        }
        else {        
            spriteRenderer.sprite = this.baloonSprite_left;
        }
    }

    /// <summary>
    /// Only the position returns to the start point.
    /// </summary>
    public void Reset()
    {
        transform.position = start;
        
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        other.gameObject.SetActive(false);
    }

    void OnCollisionEnter2D(Collision2D other)
    {
        //yea we are dead
        spriteRenderer.sprite = this.baloonSprite_dead;

        

        FindAnyObjectByType<GameController>().onLost();
    }
}
