/*
 * A balcony figure that reacts once, when the balloon first rises above it. It reads the balloon's
 * whole-number laughingStatus at that moment, changes the score by -1, -0.5, +0.5, +1 or +1.5, and
 * switches to the matching mood sprite. The left variant is used unless setRight was called.
 */
using UnityEngine;

public class Figure : MonoBehaviour
{

    private bool left = true;
    /// <summary>
    /// Set on the first pass so the score and sprite change happen only once.
    /// </summary>
    private bool passed = false;
    private GameController gameController;
    private BalloonController balloonController;
    private SpriteRenderer spriteRenderer;

    // Start is called before the first frame update
    void Start()
    {
        balloonController = FindFirstObjectByType<BalloonController>();
        spriteRenderer = GetComponent<SpriteRenderer>();
        gameController = FindFirstObjectByType<GameController>();
    }

    public void setRight() {
        // Must be called before the balloon passes, because the facing is only read at that
        // moment.
        left = false;
    }

    void FixedUpdate()
    {
        if (!passed && balloonController.transform.position.y > transform.position.y) {
            passed = true;
            // The value is truncated, so 2.9 counts as level 2 and gives +0.5.
            int ls = (int) balloonController.laughingStatus;
            if (ls < 1) {
                // Levels below 1, including any negative value above -1, lose a full point.
                gameController.increaseScore(-1f, gameObject);
                spriteRenderer.sprite = gameController.loadSprite(left ? Assets.Sprites.BALCON_FIGURE_LEFT_0 : Assets.Sprites.BALCON_FIGURE_RIGHT_0);
            }
            else if (ls < 2) {
                gameController.increaseScore(-.5f, gameObject);
                spriteRenderer.sprite = gameController.loadSprite(left ? Assets.Sprites.BALCON_FIGURE_LEFT_1 : Assets.Sprites.BALCON_FIGURE_RIGHT_1);
            }
            else if (ls < 3) {
                gameController.increaseScore(.5f, gameObject);
                spriteRenderer.sprite = gameController.loadSprite(left ? Assets.Sprites.BALCON_FIGURE_LEFT_2 : Assets.Sprites.BALCON_FIGURE_RIGHT_2);
            }
            else if (ls < 4) {
                gameController.increaseScore(1f, gameObject);
                spriteRenderer.sprite = gameController.loadSprite(left ? Assets.Sprites.BALCON_FIGURE_LEFT_3 : Assets.Sprites.BALCON_FIGURE_RIGHT_3);
            }
            else {
                gameController.increaseScore(1.5f, gameObject);
                spriteRenderer.sprite = gameController.loadSprite(left ? Assets.Sprites.BALCON_FIGURE_LEFT_4 : Assets.Sprites.BALCON_FIGURE_RIGHT_4);
            }
        }
    }
}
