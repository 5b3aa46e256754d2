/*
 * Moves the player balloon each physics step and tracks how much it is "laughing". FixedUpdate
 * turns arrow or WASD keys into a horizontal velocity and a clamped vertical offset, adds a base
 * climb speed that slowly grows, and adds a push while the balloon is inside a push-platform
 * trigger. The trigger and collision handlers write the state that FixedUpdate reads: obstacles
 * set dead and call GameController.onLost, gems raise laughingStatus and the score, and push
 * platforms set pushdir and pushorigin. laughingStatus drains with speed and picks the sprite and
 * wobble in updateBalloonSprite. Reset puts the tuning fields, position and camera back to their
 * starting values.
 */
using UnityEngine;

public class BalloonController : MonoBehaviour
{
    public float speedY = 0.0f;
    public float MaxSpeedX = 7.0f;
    public float accelSpeedX = 5.0f;
    public float MapSpeedY = 1.0f;
    public float speedYInc = 0.01f;
    /// <summary>
    /// Its whole-number part is the mood level, 0 to 4 and above, that picks the sprite and the
    /// wobble; FallingObject and Figure also read or change it.
    /// </summary>
    public float laughingStatus = 2.1f;

    private Rigidbody2D rigidbody;
    private CapsuleCollider2D capsuleCollider2D;
    private SpriteRenderer spriteRenderer;

    public Camera mainCamera;
    public bool dead = false;

    public bool beingpushed = false;
    public Vector2 pushdir = Vector2.zero;
    public Vector2 pushorigin = Vector2.zero;

    /// <summary>
    /// Starts at 0 while laughingStatus starts at 2.1, so the first step sees a change and loads
    /// BALLOON_2.
    /// </summary>
    private int lastLaughingStatus = 0;
    /// <summary>
    /// Seconds left in the current wobble swing.
    /// </summary>
    private float timeToRotationChange;
    private float angularVelocity;

    private GameController gameController;
    private SpriteRenderer balloonString;

    private const int OBSTACLE_LAYER = 11;
    private const int GEM_LAYER = 12;
    private const int PUSH_PLATFORM_LAYER = 13;



    private void Start()
    {
        rigidbody = GetComponent<Rigidbody2D>();
        capsuleCollider2D = GetComponent<CapsuleCollider2D>();
        // The sprite renderer is added here rather than fetched, so updateBalloonSprite must set
        // its sprite before anything shows.
        spriteRenderer = gameObject.AddComponent<SpriteRenderer>();
        gameController = FindAnyObjectByType<GameController>();
        // The rope is found by the object name "RopeSection", so that object must exist in the
        // scene.
        balloonString = GameObject.Find("RopeSection").GetComponent<SpriteRenderer>();
        balloonString.sprite = gameController.loadSprite(Assets.Sprites.BALLOON_STRING);
        print("ah hey");
    }

    public void Reset() {
        laughingStatus = 2.1f;
        lastLaughingStatus = 0;
        timeToRotationChange = 0;
        angularVelocity = 0;
        dead = false;
        beingpushed = false;
        MaxSpeedX = 7.0f;
        accelSpeedX = 5.0f;
        speedY = 0.0f;
        MapSpeedY = 1.0f;
        speedYInc = 0.01f;
        rigidbody.rotation = 0;
        transform.position = new Vector3(0, -2.23f, 0);
        mainCamera.transform.position = new Vector3(0, 0, -10);
    }

    void OnCollisionEnter2D(Collision2D collision) {
        // The dead check means onLost is called only once per life.
        if (collision.collider.gameObject.layer == OBSTACLE_LAYER && !dead) {
            dead = true;
            print("U have died");
            gameController.onLost();
        }
    }

    void OnTriggerEnter2D(Collider2D collision) {
        if (collision.gameObject.layer == PUSH_PLATFORM_LAYER) {
            print("U are now being pushed");
            beingpushed = true;
            pushdir = new Vector2(collision.transform.right.x, collision.transform.right.y);
            // The origin is the platform's centre moved back half its x scale along its right
            // axis, which puts it at the platform's rear end.
            Vector3 origin = collision.transform.position - collision.transform.right * collision.transform.localScale.x / 2;
            pushorigin = new Vector2(origin.x, origin.y);
        }
        if (collision.gameObject.layer == GEM_LAYER) {
            print("U have collected a gem");
            // Each gem can raise the level by one, which can change the sprite and start the
            // wobble once the level is above 2.
            laughingStatus++;
            gameController.increaseScore(1.0f, collision.gameObject);
            Destroy(collision.gameObject);
        }
    }

    void OnTriggerExit2D(Collider2D collision) {
        if (collision.gameObject.layer == PUSH_PLATFORM_LAYER) {
            print("U are not being pushed anymore");
            beingpushed = false;
            pushdir = Vector2.zero;
            pushorigin = Vector2.zero;
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void FixedUpdate() {
        float frameTime = Time.fixedDeltaTime;
        float tempAccelSpeedX = rigidbody.velocity.x;

        if (Input.GetKey(KeyCode.LeftArrow) || Input.GetKey(KeyCode.A)) {
            tempAccelSpeedX -= accelSpeedX * frameTime;
        }
        if (Input.GetKey(KeyCode.RightArrow) || Input.GetKey(KeyCode.D)) {
            tempAccelSpeedX += accelSpeedX * frameTime;
        }
        if (Input.GetKey(KeyCode.UpArrow) || Input.GetKey(KeyCode.W)) {
            speedY += accelSpeedX * frameTime;
        }
        if (Input.GetKey(KeyCode.DownArrow) || Input.GetKey(KeyCode.S)) {
            speedY -= accelSpeedX * frameTime;
        }
        tempAccelSpeedX = Mathf.Clamp(tempAccelSpeedX, -MaxSpeedX, MaxSpeedX);
        speedY = Mathf.Clamp(speedY, -0.5f, 1.0f);
        MapSpeedY += speedYInc * frameTime;

        Debug.DrawRay(pushorigin, pushdir, Color.magenta);
        float dist = (new Vector2(rigidbody.transform.position.x, rigidbody.transform.position.y) - pushorigin).magnitude;
        // The push gets weaker with distance from pushorigin, for example 0.1 × 3 / 1.5 = 0.2
        // times pushdir at 1.5 units away. Outside a platform pushdir is zero, so there is no
        // push.
        rigidbody.velocity = new Vector2(tempAccelSpeedX, MapSpeedY + speedY) + pushdir * .1f * (3 / dist);
        // The camera only moves up: it follows 2.5 units above the balloon but never drops below
        // its last height.
        mainCamera.transform.position = new Vector3(0, Mathf.Max(transform.position.y + 2.5f, mainCamera.transform.position.y), -10);

        if (dead) {
            // Velocity is zeroed after it is computed, but the rest of the step still runs, so
            // laughingStatus keeps draining.
            rigidbody.velocity = Vector2.zero;
        }

        // With a speed of 1 and a 0.02 s step, this drains 0.0002 per step, so one level lasts
        // about 100 seconds.
        laughingStatus -= Mathf.Abs(MapSpeedY + speedY) / 100f * frameTime;

        updateBalloonSprite();
    }

    void updateBalloonSprite() {
        // The cast truncates toward zero, so the sprite is loaded only when the whole-number part
        // changes. A value of -0.5 counts as 0, but the check below leaves the sprite unchanged
        // when the value is negative.
        if (lastLaughingStatus != (int) laughingStatus) {
            lastLaughingStatus = (int) laughingStatus;
            if (laughingStatus >= 0) {
                if (lastLaughingStatus < 1) {
                    spriteRenderer.sprite = gameController.loadSprite(Assets.Sprites.BALLOON_0, new Vector2(0.5f, 0.15f));
                }
                else if (lastLaughingStatus < 2) {
                    spriteRenderer.sprite = gameController.loadSprite(Assets.Sprites.BALLOON_1, new Vector2(0.5f, 0.15f));
                }
                else if (lastLaughingStatus < 3) {
                    spriteRenderer.sprite = gameController.loadSprite(Assets.Sprites.BALLOON_2, new Vector2(0.5f, 0.15f));
                }
                else if (lastLaughingStatus < 4) {
                    spriteRenderer.sprite = gameController.loadSprite(Assets.Sprites.BALLOON_3, new Vector2(0.5f, 0.15f));
                }
                else {
                    spriteRenderer.sprite = gameController.loadSprite(Assets.Sprites.BALLOON_4, new Vector2(0.5f, 0.15f));
                }
            }
        }
        // New swings start only above level 2; a swing already running is allowed to finish.
        if (lastLaughingStatus > 2 || timeToRotationChange > 0) {
            if (timeToRotationChange <= 0) {
                // The first swing from rest is half as long as later swings, so the balloon tilts
                // out and then swings across. At a level of 3.5 this gives 0.175 s at 15°/s, then
                // 0.35 s swings at ±15°/s.
                timeToRotationChange = (angularVelocity == 0 ? 0.1f : 0.2f) * laughingStatus / 2;
                angularVelocity = (angularVelocity <= 0 ? 1 : -1) * 80 * (laughingStatus - 2) / 8;
            }
        }
        if (angularVelocity != 0 && timeToRotationChange > 0) {
            // The step is capped at the time left in the swing so a swing never overshoots its
            // planned angle.
            transform.Rotate(new Vector3(0, 0, angularVelocity * Mathf.Min(Time.fixedDeltaTime, timeToRotationChange)));
        }
        timeToRotationChange -= Time.fixedDeltaTime;
        if (timeToRotationChange < 0) {
            // Below level 2 the balloon snaps upright. At exactly level 2 the angular velocity is
            // kept but no swing runs, so the balloon holds its current tilt.
            if (lastLaughingStatus < 2) {
                angularVelocity = 0;
                rigidbody.rotation = 0;
            }
            timeToRotationChange = 0;
        }
    }

}
