using UnityEngine;

public class FallingObject : MonoBehaviour
{

    private GameController gameController;

    // Start is called before the first frame update
    void Start()
    {
        gameController = FindAnyObjectByType<GameController>();
    }

    // Update is called once per frame
    void Update()
    {
        // Removal is decided by GameController; losing a HAPPY_LAYER object before it is used
        // costs one mood point.
        if (gameController.canBeDestroyed(gameObject)) {
            if (gameObject.layer == GameController.HAPPY_LAYER) {
                FindAnyObjectByType<BalloonController>().laughingStatus--;
            }
            Destroy(gameObject);
        }
    }
}
