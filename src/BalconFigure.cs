using UnityEngine;

/// <summary>
/// Empty behaviour; the balcony reaction logic lives in Figure.
/// </summary>
public class BalconFigure : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
