using UnityEngine;

/// <summary>
/// Every generated object gets this, so anything left far enough below the balloon removes itself.
/// </summary>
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
        if (gameController.canBeDestroyed(gameObject))
        {
            Destroy(gameObject);
        }
    }
}
