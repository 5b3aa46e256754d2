// The host's part, which Unity's scene and player do in the game itself: it builds the scene's
// objects, runs the frames and holds the keys typed on standard input.
using System;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Host
{
    /// <summary>
    /// Builds the objects that the Unity scene holds and the scripts look up by type or name.
    /// </summary>
    public static void BuildScene()
    {
        var camera = new GameObject("Main Camera").AddComponent<Camera>();
        camera.transform.position = new Vector3(0, 0, -10);

        var balloon = new GameObject("Balloon");
        balloon.transform.position = new Vector3(0, -2.23f, 0);
        balloon.AddComponent<Rigidbody2D>();
        // Narrower than a cell, so that the balloon fits beside a wall tile without its centre
        // on the trumpet column.
        balloon.AddComponent<CapsuleCollider2D>().size = new Vector2(0.8f, 1);
        balloon.AddComponent<BalloonController>().mainCamera = camera;

        new GameObject("RopeSection").AddComponent<SpriteRenderer>();
        new GameObject("Score").AddComponent<TextMesh>().text = "Score: 0";
        AddMessage("Lost", "You lost!");
        AddMessage("Restart", "Press Return to restart");
        new GameObject("Game Controller").AddComponent<GameController>();
    }

    static void AddMessage(string name, string text)
    {
        var message = new GameObject(name);
        message.transform.position = new Vector3(0, -100, 0);
        message.AddComponent<TextMesh>().text = text;
    }

    /// <summary>
    /// Reads lines of FRAMES [KEY ...], runs that many frames with those keys held, and prints
    /// what the screen would show.
    /// </summary>
    public static void Main()
    {
        var keyNames = string.Join(" ", Enum.GetNames<KeyCode>());
        Console.WriteLine("Type FRAMES [KEY ...] (50 frames are 1 s), e.g. 50 UpArrow RightArrow. Keys: " + keyNames);
        BuildScene();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
            {
                continue;
            }
            var unknown = words.Skip(1).FirstOrDefault(word => !Enum.IsDefined(typeof(KeyCode), word));
            if (!int.TryParse(words[0], out var frames) || frames < 0)
            {
                Console.WriteLine("Not a number of frames: " + words[0]);
                continue;
            }
            if (unknown != null)
            {
                Console.WriteLine("No key " + unknown + "; the keys are " + keyNames);
                continue;
            }
            var keys = words.Skip(1).Select(Enum.Parse<KeyCode>).ToArray();
            for (var i = 0; i < frames; i++)
            {
                Engine.Frame(keys);
            }
            PrintStatus();
        }
    }

    static void PrintStatus()
    {
        var balloon = Object.FindAnyObjectByType<BalloonController>();
        var camera = Object.FindAnyObjectByType<Camera>().transform.position;
        var score = GameObject.Find("Score").GetComponent<TextMesh>();
        var position = balloon.transform.position;
        var texts = Object.FindObjectsOfType(typeof(TextMesh)).Cast<TextMesh>()
            .Where(text => text != score && Math.Abs(text.transform.position.y - camera.y) <= 5)
            .Select(text => " | " + text.text);
        Console.WriteLine($"t={Time.time:F2}s balloon=({position.x:F2}, {position.y:F2}) mood={balloon.laughingStatus:F2} camera={camera.y:F2} {score.text}{string.Concat(texts)}");
    }
}
