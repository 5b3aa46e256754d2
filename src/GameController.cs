/*
 * Builds an endless vertical shaft around the rising balloon, one unit row at a time, and runs
 * scoring, losing and restarting. Start fills the rows from ten below to ten above the balloon,
 * and Update keeps adding rows above it. Every spawned tile carries a FallingObject that calls
 * canBeDestroyed and removes the tile once it is more than ten units below the balloon.
 * GenerateLine chooses wall pieces for each side, using counters that skip rows already covered by
 * a taller piece, and createObject turns one atlas entry into a positioned GameObject with a
 * renderer and a collider chosen by layer. onLost and the Return key in Update form the
 * lose-and-restart cycle, which clears every spawned tile and regenerates the rows.
 */
using UnityEngine;

public class GameController : MonoBehaviour
{
    /// <summary>
    /// Layer indices written to spawned objects. createObject also uses them to choose the
    /// collider: none for VISIBIL_ONLY, a solid one for DEATH_LAYER and a trigger for HAPPY_LAYER.
    /// </summary>
    public static int VISIBIL_ONLY = 10;
    public static int DEATH_LAYER = 11;
    public static int HAPPY_LAYER = 12;

    /// <summary>
    /// Rows exist from 10 below to 10 above the balloon's y. canBeDestroyed uses the lower bound,
    /// and row generation uses the upper.
    /// </summary>
    public static float despawnBorder = -10f;
    public static float spawnBorder = 10f;

    /// <summary>
    /// The x of the outermost wall columns: walls fill -7 to -5 and 5 to 7, and spikes sit at -4
    /// and 4.
    /// </summary>
    public static float minX = -7;
    public static float maxX = 7;

    private bool lost = false;

    private BalloonController balloon;

    /// <summary>
    /// The y of the highest row generated so far; each new row is one unit above it.
    /// </summary>
    private float lastGeneratedY;

    TextMesh scoreDisplay;
    GameObject lostMessage, restartMessage;
    
    /// <summary>
    /// Rows left before a balcony may appear. Both sides share it; it is decremented once per row,
    /// reset to 8 after a balcony and reset to 18 on restart.
    /// </summary>
    private int untilNextBalcon = 18;
    public float score = 0;

    /// <summary>
    /// Rows still covered by the last piece on each side. GenerateLine picks a new piece for a side
    /// only when its count is 0.
    /// </summary>
    public int nextLeftWallSegment = 0, nextRightWallSegment = 0;

    void Start()
    {
        balloon = FindAnyObjectByType<BalloonController>();
        scoreDisplay = GameObject.Find("Score").GetComponent<TextMesh>();
        lostMessage = GameObject.Find("Lost");
        restartMessage = GameObject.Find("Restart");

        // With the balloon at y = 0, this builds rows -10 to 9, twenty in all, and leaves
        // lastGeneratedY at 9.
        for (var i = balloon.transform.position.y + despawnBorder; i < balloon.transform.position.y + spawnBorder; i++)
        {
            GenerateLine(i);
            lastGeneratedY = i;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Adds rows until the top row is within one unit of balloon y + 10. With the balloon at
        // 0.5 and lastGeneratedY at 9, 10.5 - 9 = 1.5 adds row 10, and then the gap of 0.5 stops
        // the loop. A fast rise within one frame can add several rows.
        while (balloon.transform.position.y + spawnBorder - lastGeneratedY > 1)
        {
            lastGeneratedY += 1;
            GenerateLine(lastGeneratedY);
        }

        // While lost, the balloon has been moved far away, so the score text stays where it was.
        if (!lost)
        {
            scoreDisplay.gameObject.transform.position = new Vector3(scoreDisplay.gameObject.transform.position.x, balloon.gameObject.transform.position.y - 1.8f,
                scoreDisplay.gameObject.transform.position.z);
        }

        // Restart undoes onLost. The messages move down to y = -100, out of view, the score and
        // counters reset, and the balloon returns to its start point before the rows are rebuilt
        // around it.
        if (Input.GetKey(KeyCode.Return) && lost) {
            lost = false;
            untilNextBalcon = 18;
            lostMessage.transform.position = new Vector3(lostMessage.transform.position.x, -100, lostMessage.transform.position.z);
            restartMessage.transform.position = new Vector3(restartMessage.transform.position.x, -100, restartMessage.transform.position.z);

            score = 0;
            scoreDisplay.text = "Score: " + score;

            balloon.Reset();

            // Every spawned tile has a FallingObject, so this removes the whole level. Unity
            // destroys them at the end of the frame, after the new rows below have been created.
            foreach(FallingObject fallingObject in FindObjectsOfType(typeof(FallingObject)))
            {
                Destroy(fallingObject.gameObject);
            }

            // Both wall counters restart at 0, so each side picks a fresh piece on the first
            // regenerated row.
            nextLeftWallSegment = 0;
            nextRightWallSegment = 0;

            for (var i = balloon.transform.position.y + despawnBorder; i < balloon.transform.position.y + spawnBorder; i++)
            {
                GenerateLine(i);
                lastGeneratedY = i;
            }
        }
    }

    /// <summary>
    /// Builds the row at height y, though taller pieces also place tiles on the rows above it. Each
    /// side whose counter is zero draws a number in [0, 1]. Below 0.7 gives a one-row plain wall,
    /// below 0.8 a five-row shadow block and below 0.9 a three-row trumpet. Otherwise it places a
    /// five-row balcony if untilNextBalcon allows one, or else a plain wall again.
    /// </summary>
    private void GenerateLine(float y)
    {
        if (nextLeftWallSegment == 0)
        {
            var leftWallType = UnityEngine.Random.Range(0f, 1f);
            if (leftWallType < 0.7f)
            {
                createObject(minX, y, Assets.Sprites.WALL_LEFT_0, 0, 0);
                createObject(minX + 1, y, Assets.Sprites.WALL_LEFT_1, 0, 0);
                createObject(minX + 2, y, Assets.Sprites.WALL_LEFT_2, 0, 0);
                // Perlin noise at a fixed x and at y / 8 changes slowly from row to row, so spikes
                // come in runs over neighbouring rows, and the same y always gives the same
                // answer.
                if (Mathf.PerlinNoise(minX + 3, y / 8) < 0.3)
                {
                    createObject(minX + 3, y, Assets.Sprites.STING_LEFT, GameController.DEATH_LAYER, 0.5f);
                }
                // Set to the piece's height in rows, then lowered by one at the end of this call.
                // A value of 5 becomes 4 here and reaches 0 on the row at y + 4, so the next piece
                // starts at y + 5.
                nextLeftWallSegment = 1;
            }
            else if (leftWallType < 0.8)
            {
                createObject(minX, y, Assets.Sprites.WALL_LEFT_SHADOW_0, 0, 0);
                createObject(minX + 1, y, Assets.Sprites.WALL_LEFT_SHADOW_1, 0, 0);
                createObject(minX + 2, y, Assets.Sprites.WALL_LEFT_SHADOW_2, 0, 0);

                createObject(minX, y + 1, Assets.Sprites.WALL_LEFT_0, 0, 0);
                createObject(minX + 1, y + 1, Assets.Sprites.WALL_LEFT_1, 0, 0);
                createObject(minX + 2, y + 1, Assets.Sprites.WALL_LEFT_2, 0, 0);

                createObject(minX, y + 2, Assets.Sprites.WALL_LEFT_DEKO0_0, 0, 0);
                createObject(minX + 1, y + 2, Assets.Sprites.WALL_LEFT_DEKO0_1, 0, 0);
                createObject(minX + 2, y + 2, Assets.Sprites.WALL_LEFT_DEKO0_2, 0, 0);

                createObject(minX, y + 3, Assets.Sprites.WALL_LEFT_DEKO1_0, 0, 0);
                createObject(minX + 1, y + 3, Assets.Sprites.WALL_LEFT_DEKO1_1, 0, 0);
                createObject(minX + 2, y + 3, Assets.Sprites.WALL_LEFT_DEKO1_2, 0, 0);

                createObject(minX, y + 4, Assets.Sprites.WALL_LEFT_0, 0, 0);
                createObject(minX + 1, y + 4, Assets.Sprites.WALL_LEFT_1, 0, 0);
                createObject(minX + 2, y + 4, Assets.Sprites.WALL_LEFT_2, 0, 0);
                if (Mathf.PerlinNoise(minX + 3, y / 8) < 0.3)
                {
                    createObject(minX + 3, y, Assets.Sprites.STING_LEFT, GameController.DEATH_LAYER, 0.5f);
                }
                if (Mathf.PerlinNoise(minX + 3, (y + 1) / 8) < 0.3)
                {
                    createObject(minX + 3, y + 1, Assets.Sprites.STING_LEFT, GameController.DEATH_LAYER, 0.5f);
                }
                if (Mathf.PerlinNoise(minX + 3, (y + 2) / 8) < 0.3)
                {
                    createObject(minX + 3, y + 2, Assets.Sprites.STING_LEFT, GameController.DEATH_LAYER, 0.5f);
                }
                if (Mathf.PerlinNoise(minX + 3, (y + 3) / 8) < 0.3)
                {
                    createObject(minX + 3, y + 3, Assets.Sprites.STING_LEFT, GameController.DEATH_LAYER, 0.5f);
                }
                if (Mathf.PerlinNoise(minX + 3, (y + 4) / 8) < 0.3)
                {
                    createObject(minX + 3, y + 4, Assets.Sprites.STING_LEFT, GameController.DEATH_LAYER, 0.5f);
                }
                nextLeftWallSegment = 5;
            }
            else if (leftWallType < 0.9)
            {
                createObject(minX, y, Assets.Sprites.WALL_LEFT_TROMPET0_0, 0, 0);
                createObject(minX + 1, y, Assets.Sprites.WALL_LEFT_TROMPET0_1, 0, 0);
                createObject(minX + 2, y, Assets.Sprites.WALL_LEFT_TROMPET0_2, 0, 0);
                // The inner trumpet tiles are visible only, with no collider. The top one also
                // gets the Trompet component, which pushes the balloon sideways as it passes.
                createObject(minX + 3, y, Assets.Sprites.WALL_LEFT_TROMPET0_3, GameController.VISIBIL_ONLY, 0).AddComponent<Trompet>();

                createObject(minX, y + 1, Assets.Sprites.WALL_LEFT_TROMPET0_0, 0, 0);
                createObject(minX + 1, y + 1, Assets.Sprites.WALL_LEFT_TROMPET1_1, 0, 0);
                createObject(minX + 2, y + 1, Assets.Sprites.WALL_LEFT_TROMPET1_2, 0, 0);
                createObject(minX + 3, y + 1, Assets.Sprites.WALL_LEFT_TROMPET1_3, GameController.VISIBIL_ONLY, 0);

                createObject(minX, y + 2, Assets.Sprites.WALL_LEFT_0, 0, 0);
                createObject(minX + 1, y + 2, Assets.Sprites.WALL_LEFT_1, 0, 0);
                createObject(minX + 2, y + 2, Assets.Sprites.WALL_LEFT_2, 0, 0);
                if (Mathf.PerlinNoise(minX + 3, (y + 2) / 8) < 0.3)
                {
                    createObject(minX + 3, y + 2, Assets.Sprites.STING_LEFT, GameController.DEATH_LAYER, 0.5f);
                }
                nextLeftWallSegment =  3;
            } else if (untilNextBalcon <= 0)
            {
                // A balcony needs a draw of 0.9 or more and untilNextBalcon at or below 0. The
                // left side resets that counter to 8 first, so on a row where both sides qualify,
                // only the left gets a balcony. Here maxX - minX - 10 is 4, so the int cast of
                // Random.Range(3, 4) gives a bridge of 3 tiles, or 4 only when the draw is exactly
                // 4.
                var balconUntil = (int)UnityEngine.Random.Range(3f, maxX - minX - 10);
                createObject(minX, y, Assets.Sprites.WALL_LEFT_BALCON0_0, 0, 0);
                createObject(minX + 1, y, Assets.Sprites.WALL_LEFT_BALCON0_1, 0, 0);
                createObject(minX + 2, y, Assets.Sprites.WALL_LEFT_BALCON0_2, 0, 0);
                createObject(minX, y + 1, Assets.Sprites.WALL_LEFT_BALCON1_0, 0, 0);
                createObject(minX + 1, y + 1, Assets.Sprites.WALL_LEFT_BALCON1_1, 0, 0);
                createObject(minX + 2, y + 1, Assets.Sprites.WALL_LEFT_BALCON1_2, 0, 0);
                createObject(minX, y + 2, Assets.Sprites.WALL_LEFT_BALCON2_0, 0, 0);
                createObject(minX + 1, y + 2, Assets.Sprites.WALL_LEFT_BALCON2_1, 0, 0);
                createObject(minX + 2, y + 2, Assets.Sprites.WALL_LEFT_BALCON2_2, 0, 0);
                createObject(minX, y + 3, Assets.Sprites.WALL_LEFT_BALCON3_0, 0, 0);
                createObject(minX + 1, y + 3, Assets.Sprites.WALL_LEFT_BALCON3_1, 0, 0);
                createObject(minX + 2, y + 3, Assets.Sprites.WALL_LEFT_BALCON3_2, 0, 0);

                createObject(minX, y + 4, Assets.Sprites.WALL_LEFT_0, 0, 0);
                createObject(minX + 1, y + 4, Assets.Sprites.WALL_LEFT_1, 0, 0);
                createObject(minX + 2, y + 4, Assets.Sprites.WALL_LEFT_2, 0, 0);

                // The bridge reaches inward from the wall, with a spike row along its underside at
                // y and two floor rows above it. On the left, a bridge of length 3 covers x = -4
                // to -2.
                for (int i = 0; i < balconUntil; i++)
                {
                    createObject(minX + 3 + i, y, Assets.Sprites.STING_TOP, GameController.DEATH_LAYER, 0);
                    createObject(minX + 3 + i, y + 1, Assets.Sprites.WALL_LEFT_BALCON1_3, 0, 0);
                    createObject(minX + 3 + i, y + 2, Assets.Sprites.WALL_LEFT_BALCON2_3, 0, 0);
                }

                // A figure 3 units wide, centred at -2.5, spans -4 to -1 and stands above the
                // bridge at y + 3.
                createObject(minX + 4.5f, y + 3, Assets.Sprites.BALCON_FIGURE_LEFT_0, GameController.VISIBIL_ONLY, 0.5f).AddComponent<Figure>();
                nextLeftWallSegment = 5;
                untilNextBalcon = 8;
            }
            else
            {
                createObject(minX, y, Assets.Sprites.WALL_LEFT_0, 0, 0);
                createObject(minX + 1, y, Assets.Sprites.WALL_LEFT_1, 0, 0);
                createObject(minX + 2, y, Assets.Sprites.WALL_LEFT_2, 0, 0);
                if (Mathf.PerlinNoise(minX + 3, y / 8) < 0.3)
                {
                    createObject(minX + 3, y, Assets.Sprites.STING_LEFT, GameController.DEATH_LAYER, 0.5f);
                }
                nextLeftWallSegment = 1;
            }
        }
        // The right side repeats the same choices, mirrored around maxX, with its own counter but
        // the shared balcony timer.
        if (nextRightWallSegment == 0)
        {
            var rightWallType = UnityEngine.Random.Range(0f, 1f);
            if (rightWallType < 0.7f)
            {
                createObject(maxX - 2, y, Assets.Sprites.WALL_RIGHT_0, 0, 0);
                createObject(maxX - 1, y, Assets.Sprites.WALL_RIGHT_1, 0, 0);
                createObject(maxX, y, Assets.Sprites.WALL_RIGHT_2, 0, 0);
                if (Mathf.PerlinNoise(maxX - 3, y / 8) < 0.3)
                {
                    createObject(maxX - 3, y, Assets.Sprites.STING_RIGHT, GameController.DEATH_LAYER, 0.5f);
                }
                nextRightWallSegment = 1;
            } 
            else if (rightWallType < 0.8)
            {
                createObject(maxX - 2, y, Assets.Sprites.WALL_RIGHT_SHADOW_0, 0, 0);
                createObject(maxX - 1, y, Assets.Sprites.WALL_RIGHT_SHADOW_1, 0, 0);
                createObject(maxX, y, Assets.Sprites.WALL_RIGHT_SHADOW_2, 0, 0);

                createObject(maxX - 2, y + 1, Assets.Sprites.WALL_RIGHT_0, 0, 0);
                createObject(maxX - 1, y + 1, Assets.Sprites.WALL_RIGHT_1, 0, 0);
                createObject(maxX, y + 1, Assets.Sprites.WALL_RIGHT_2, 0, 0);

                createObject(maxX - 2, y + 2, Assets.Sprites.WALL_RIGHT_DEKO0_0, 0, 0);
                createObject(maxX - 1, y + 2, Assets.Sprites.WALL_RIGHT_DEKO0_1, 0, 0);
                createObject(maxX, y + 2, Assets.Sprites.WALL_RIGHT_DEKO0_2, 0, 0);

                createObject(maxX - 2, y + 3, Assets.Sprites.WALL_RIGHT_DEKO1_0, 0, 0);
                createObject(maxX - 1, y + 3, Assets.Sprites.WALL_RIGHT_DEKO1_1, 0, 0);
                createObject(maxX, y + 3, Assets.Sprites.WALL_RIGHT_DEKO1_2, 0, 0);

                createObject(maxX - 2, y + 4, Assets.Sprites.WALL_RIGHT_0, 0, 0);
                createObject(maxX - 1, y + 4, Assets.Sprites.WALL_RIGHT_1, 0, 0);
                createObject(maxX, y + 4, Assets.Sprites.WALL_RIGHT_2, 0, 0);

                if (Mathf.PerlinNoise(maxX - 3, y / 8) < 0.3)
                {
                    createObject(maxX - 3, y, Assets.Sprites.STING_RIGHT, GameController.DEATH_LAYER, 0.5f);
                }
                if (Mathf.PerlinNoise(maxX - 3, (y + 1) / 8) < 0.3)
                {
                    createObject(maxX - 3, y + 1, Assets.Sprites.STING_RIGHT, GameController.DEATH_LAYER, 0.5f);
                }
                if (Mathf.PerlinNoise(maxX - 3, (y + 2) / 8) < 0.3)
                {
                    createObject(maxX - 3, y + 2, Assets.Sprites.STING_RIGHT, GameController.DEATH_LAYER, 0.5f);
                }
                if (Mathf.PerlinNoise(maxX - 3, (y + 3) / 8) < 0.3)
                {
                    createObject(maxX - 3, y + 3, Assets.Sprites.STING_RIGHT, GameController.DEATH_LAYER, 0.5f);
                }
                if (Mathf.PerlinNoise(maxX - 3, (y + 4) / 8) < 0.3)
                {
                    createObject(maxX - 3, y + 4, Assets.Sprites.STING_RIGHT, GameController.DEATH_LAYER, 0.5f);
                }
                nextRightWallSegment = 5;
            } else if (rightWallType < 0.9) { 
                createObject(maxX - 3, y, Assets.Sprites.WALL_RIGHT_TROMPET0_0, GameController.VISIBIL_ONLY, 0).AddComponent<Trompet>();
                createObject(maxX - 2, y, Assets.Sprites.WALL_RIGHT_TROMPET0_1, 0, 0);
                createObject(maxX - 1, y, Assets.Sprites.WALL_RIGHT_TROMPET0_2, 0, 0);
                createObject(maxX, y, Assets.Sprites.WALL_RIGHT_TROMPET0_3, 0, 0);

                createObject(maxX - 3, y + 1, Assets.Sprites.WALL_RIGHT_TROMPET1_0, GameController.VISIBIL_ONLY, 0);
                createObject(maxX - 2, y + 1, Assets.Sprites.WALL_RIGHT_TROMPET1_1, 0, 0);
                createObject(maxX - 1, y + 1, Assets.Sprites.WALL_RIGHT_TROMPET1_2, 0, 0);
                createObject(maxX, y + 1, Assets.Sprites.WALL_RIGHT_TROMPET1_3, 0, 0);

                createObject(maxX - 2, y + 2, Assets.Sprites.WALL_RIGHT_0, 0, 0);
                createObject(maxX - 1, y + 2, Assets.Sprites.WALL_RIGHT_1, 0, 0);
                createObject(maxX, y + 2, Assets.Sprites.WALL_RIGHT_2, 0, 0);
                if (Mathf.PerlinNoise(maxX - 3, (y + 2) / 8) < 0.3)
                {
                    createObject(maxX - 3, y + 2, Assets.Sprites.STING_RIGHT, GameController.DEATH_LAYER, 0.5f);
                }
                nextRightWallSegment = 3;
            } else if (untilNextBalcon <= 0)
            {
                var balconUntil = (int)UnityEngine.Random.Range(3f, maxX - minX - 10);
                createObject(maxX - 2, y, Assets.Sprites.WALL_RIGHT_BALCON0_1, 0, 0);
                createObject(maxX - 1, y, Assets.Sprites.WALL_RIGHT_BALCON0_2, 0, 0);
                createObject(maxX, y, Assets.Sprites.WALL_RIGHT_BALCON0_3, 0, 0);
                createObject(maxX - 2, y + 1, Assets.Sprites.WALL_RIGHT_BALCON1_1, 0, 0);
                createObject(maxX - 1, y + 1, Assets.Sprites.WALL_RIGHT_BALCON1_2, 0, 0);
                createObject(maxX, y + 1, Assets.Sprites.WALL_RIGHT_BALCON1_3, 0, 0);
                createObject(maxX - 2, y + 2, Assets.Sprites.WALL_RIGHT_BALCON2_1, 0, 0);
                createObject(maxX - 1, y + 2, Assets.Sprites.WALL_RIGHT_BALCON2_2, 0, 0);
                createObject(maxX, y + 2, Assets.Sprites.WALL_RIGHT_BALCON2_3, 0, 0);
                createObject(maxX - 2, y + 3, Assets.Sprites.WALL_RIGHT_BALCON3_1, 0, 0);
                createObject(maxX - 1, y + 3, Assets.Sprites.WALL_RIGHT_BALCON3_2, 0, 0);
                createObject(maxX, y + 3, Assets.Sprites.WALL_RIGHT_BALCON3_3, 0, 0);

                for (int i = 0; i < balconUntil; i++)
                {
                    createObject(maxX - 3 - i, y, Assets.Sprites.STING_TOP, GameController.DEATH_LAYER, 0);
                    createObject(maxX - 3 - i, y + 1, Assets.Sprites.WALL_RIGHT_BALCON1_0, 0, 0);
                    createObject(maxX - 3 - i, y + 2, Assets.Sprites.WALL_RIGHT_BALCON2_0, 0, 0);
                }
                createObject(maxX - 2, y + 4, Assets.Sprites.WALL_RIGHT_0, 0, 0);
                createObject(maxX - 1, y + 4, Assets.Sprites.WALL_RIGHT_1, 0, 0);
                createObject(maxX, y + 4, Assets.Sprites.WALL_RIGHT_2, 0, 0);

                // setRight runs right after AddComponent and before the figure's Start, so the
                // figure faces right whatever its x.
                createObject(maxX - 4.5f, y + 3, Assets.Sprites.BALCON_FIGURE_RIGHT_0, GameController.VISIBIL_ONLY, 0.5f).AddComponent<Figure>().setRight();
                nextRightWallSegment = 5;
                untilNextBalcon = 8;
            }
            else
            {
                createObject(maxX - 2, y, Assets.Sprites.WALL_RIGHT_0, 0, 0);
                createObject(maxX - 1, y, Assets.Sprites.WALL_RIGHT_1, 0, 0);
                createObject(maxX, y, Assets.Sprites.WALL_RIGHT_2, 0, 0);
                if (Mathf.PerlinNoise(maxX - 3, y / 8) < 0.3)
                {
                    createObject(maxX - 3, y, Assets.Sprites.STING_RIGHT, GameController.DEATH_LAYER, 0.5f);
                }
                nextRightWallSegment = 1;
            }
        }

        // These decrements run on every row, whether or not a piece was placed, so each counter
        // reaches zero exactly on its piece's last row. untilNextBalcon can go negative and then
        // stays eligible.
        nextLeftWallSegment--;
        nextRightWallSegment--;
        untilNextBalcon--;

        //spawn features
        for (float x = minX + 1; x < maxX - 1; x++)
        {
            // Columns -6 to 5 each have a 0.4% chance of a feather. The random test comes first,
            // so the costly FindAt scan runs only for the few draws that pass. A feather is
            // skipped wherever any object already sits at exactly that x and y.
            if (UnityEngine.Random.Range(0f, 1f) < 0.004f && FindAt(x, y) == null)
            {
                createObject(x, y, Assets.Sprites.FEATHER, GameController.HAPPY_LAYER, 0.5f);
            }
        }
    }

    /// <summary>
    /// Returns the first GameObject found at exactly (x, y), ignoring z.
    /// Resources.FindObjectsOfTypeAll also lists inactive and non-scene objects, and the search
    /// walks through all of them.
    /// </summary>
    private GameObject FindAt(float x, float y)
    {
        var allObjects = Resources.FindObjectsOfTypeAll(typeof(GameObject)) as GameObject[];
        foreach (var gameObject in allObjects)
        {
            if (gameObject.transform.position.x == x && gameObject.transform.position.y == y)
            {
                return gameObject;
            }
        }
        return null;
    }

    /// <summary>
    /// Every object gets a sprite renderer and a FallingObject, so it despawns below the balloon
    /// and is cleared on restart. Layer 0 keeps Unity's default layer and adds a solid collider
    /// with the BouncyWall material.
    /// </summary>
    private GameObject createObject(float x, float y, Assets.Sprites sprite, int layer, float z)
    {
        var obj = new GameObject();
        obj.transform.position = new Vector3(x, y, z);
        obj.transform.localScale = Vector3.one;
        var spriteRenderer = obj.AddComponent<SpriteRenderer>();
        spriteRenderer.sprite = loadSprite(sprite);
        obj.AddComponent<FallingObject>();
        if (layer != 0)
        {
            obj.layer = layer;
        }
        if (layer != GameController.DEATH_LAYER && layer != GameController.HAPPY_LAYER && layer != GameController.VISIBIL_ONLY)
        {
            var boxCollider = obj.AddComponent<BoxCollider2D>();
            boxCollider.sharedMaterial = Resources.Load<PhysicsMaterial2D>("Materials/BouncyWall");
        }

        if (layer == GameController.DEATH_LAYER)
        {
            obj.AddComponent<BoxCollider2D>();
        }
        if (layer == GameController.HAPPY_LAYER)
        {
            var boxCollider = obj.AddComponent<BoxCollider2D>();
            boxCollider.isTrigger = true;
        }

        return obj;
    }

    Texture2D texture;

    /// <summary>
    /// The Sprite is made once per atlas entry and cached on that shared Sprites instance, so later
    /// calls return it, whatever center they pass.
    /// </summary>
    public Sprite loadSprite(Assets.Sprites sprite, Vector2 center)
    {
        if (texture == null) {
            texture = Resources.Load<Texture2D>("GGJ_asset2");
        }

        if (sprite.sprite == null)
        {
            // One cell is 96 pixels and pixelsPerUnit is 96, so a size-1 sprite is one world unit,
            // matching the one-unit row spacing. For example, STING_RIGHT at (5, 12) cuts
            // Rect(480, 1152, 96, 96).
            sprite.sprite = Sprite.Create(texture, new Rect(sprite.getX() * 96, sprite.getY() * 96, 96 * sprite.getSize(), 96 * sprite.getSize()), center, 96);
        }
        return sprite.sprite;

    }

    public Sprite loadSprite(Assets.Sprites sprite)
    {
        // A pivot of (0.5, 0.5) is the sprite's centre, so the positions passed to createObject
        // are tile centres.
        return loadSprite(sprite, Vector2.one / 2);
    }
    /// <summary>
    /// Returns true once the object is more than 10 units below the balloon. With the balloon at
    /// 20, a tile at 9 gives -11 and is removed, while a tile at 10 gives -10 and stays.
    /// </summary>
    public bool canBeDestroyed(GameObject gameObject)
    {
        return gameObject.transform.position.y - balloon.transform.position.y < GameController.despawnBorder;
    }

    /// <summary>
    /// Adds to the total and shows a popup half a unit to the right of the trigger. A score of -5
    /// shows "-5" in red, 3 shows "+3" in green, and 0 shows "+0" in green.
    /// </summary>
    public void increaseScore(float score, GameObject trigger)
    {
        this.score += score;
        this.scoreDisplay.text = "Score: " + this.score;
        createTextPopup((score < 0 ? "-" : "+") + Mathf.Abs(score), trigger.transform.position.x + 0.5f, trigger.transform.position.y, score < 0 ? Color.red : Color.green);
    }

    public void createTextPopup(string text, float x, float y, Color color)
    {
        var popup = new GameObject().AddComponent<TextPopup>();
        popup.SetText(text, color);
        popup.transform.position = new Vector3(x, y, 0);
    }

    /// <summary>
    /// The lost flag makes repeated collisions count only once. The messages are placed using the
    /// balloon's y before the balloon is moved 100 units away on every axis. That move also stops
    /// row generation and despawning until restart.
    /// </summary>
    public void onLost()
    {
        if (!this.lost) {
            this.lost = true;
            lostMessage.transform.position = new Vector3(lostMessage.transform.position.x, balloon.transform.position.y + 2, lostMessage.transform.position.z);
            restartMessage.transform.position = new Vector3(restartMessage.transform.position.x, balloon.transform.position.y + 1, restartMessage.transform.position.z);
            balloon.transform.position = balloon.transform.position - new Vector3(100, 100, 100);
        }
    }
}
