/*
 * Shows a short coloured text that holds still for half a second, then rises 2 units per second
 * while its alpha falls by 1 per second, and destroys itself once the alpha drops below 0.
 */
using UnityEngine;

public class TextPopup : MonoBehaviour
{
    private float timeUntilFadeout = 0.5f;
    private TextMesh textMesh;

    // Start is called before the first frame update
    void Start()
    {
        
        
    }

    public void SetText(string text, Color color)
    {
        // Adds the TextMesh only on the first call, so calling SetText again just changes the
        // text.
        if (textMesh == null)
        {
            textMesh = gameObject.AddComponent<TextMesh>();
        }

        textMesh.text = text;
        textMesh.color = color;
        textMesh.fontSize = 64;
        gameObject.transform.localScale = Vector3.one * 0.05f;
    }

    private void FixedUpdate()
    {
        timeUntilFadeout -= Time.fixedDeltaTime;
        if (timeUntilFadeout < 0)
        {
            transform.position -= new Vector3(0, -Time.fixedDeltaTime * 2, 0);
            textMesh.color = new Color(textMesh.color.r, textMesh.color.g, textMesh.color.b, textMesh.color.a - Time.fixedDeltaTime);
            if (textMesh.color.a < 0)
            {
                Destroy(gameObject);
            }
        }
    }
}
