using UnityEngine;
using static UnityEngine.GraphicsBuffer;

/// <summary>
/// Pushes the balloon horizontally while it is between 0.5 below and 1.5 above this tile.
/// </summary>
public class Trompet : MonoBehaviour
{

    private BalloonController balloonController;
    private Rigidbody2D ballon;

    // Start is called before the first frame update
    void Start()
    {
        balloonController = GameObject.FindFirstObjectByType<BalloonController>();
        ballon = balloonController.GetComponent<Rigidbody2D> ();
    }

    private void FixedUpdate()
    {
        if (balloonController.transform.position.y >= (transform.position.y - 0.5) && balloonController.transform.position.y <= (transform.position.y + 1.5))
        {
            // Strength is 1/dx, away from the trumpet, and at most 2 (dx of half a tile) so a
            // balloon over the trumpet is not flung; this uses Time.deltaTime inside
            // FixedUpdate, which there equals the fixed step.
            ballon.velocity += new Vector2(Mathf.Clamp(1f / (ballon.transform.position.x - transform.position.x), -2f, 2f), 0) * 30 * Time.deltaTime;
        }
    }

}
