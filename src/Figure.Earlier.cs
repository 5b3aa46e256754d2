using UnityEngine;

public class Figure : MonoBehaviour
    {
        private BalloonController balloonController;
        private GameController gameController;
        private Rigidbody2D ballon;
        private SpriteRenderer render;
        private bool right = false;
        private float startloc = 8;
        // Start is called before the first frame update
        void Start()
        {
            // setRight, called before this Start, keeps the figure facing right.
            right = right || transform.position.x > 9;
            render = GetComponent<SpriteRenderer>();
            gameController = GameObject.FindFirstObjectByType<GameController>();
            balloonController = GameObject.FindFirstObjectByType<BalloonController>();
            ballon = balloonController.GetComponent<Rigidbody2D> ();
            // Sampled once at spawn, so the trigger window depends on where the balloon was when
            // the figure appeared.
            startloc = balloonController.transform.position.y - 18;
        }

        // Update is called once per frame
        void Update()
        {
            // The window slides with height: with startloc = S and figure height Y, the test is
            // balloon.y in [2Y - S - 25, 2Y - S - 20], so a figure 18 above S reacts when the
            // balloon is 11 to 16 above S.
            if (balloonController.transform.position.y >= (transform.position.y - (25 - (transform.position.y - startloc))) && balloonController.transform.position.y <= (transform.position.y - (20 - (transform.position.y - startloc))))
            {
                render.sprite = gameController.loadSprite(Assets.Sprites.BALCON_FIGURE_LEFT_1);
                if (right)
                {
                    render.sprite = gameController.loadSprite(Assets.Sprites.BALCON_FIGURE_RIGHT_1);
                }
                // The push is 1/dx, so it is strongest when the balloon is horizontally close and
                // flips sign with the side; it is at most 2 (dx of half a tile), as the trumpet's.
                ballon.velocity += new Vector2(Mathf.Clamp(1f / (ballon.transform.position.x - transform.position.x), -2f, 2f), 0) * 30 * Time.deltaTime;
            }
            else
            {
                render.sprite = gameController.loadSprite(Assets.Sprites.BALCON_FIGURE_LEFT_0);
                if (right) { 
                    render.sprite = gameController.loadSprite(Assets.Sprites.BALCON_FIGURE_RIGHT_0);
                }
            }
                        
        }

        /// <summary>
        /// Called right after AddComponent, before Start runs; Start can also set right from the x
        /// position.
        /// </summary>
        internal void setRight()
        {
            right = true;
        }
    }
