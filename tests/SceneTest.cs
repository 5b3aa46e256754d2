using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from the example's scene after its first frame, with a fixed random seed.
/// </summary>
public abstract class SceneTest
{
    protected readonly BalloonController balloon;
    protected readonly Rigidbody2D body;
    protected readonly GameController game;

    protected SceneTest()
    {
        Engine.Clear();
        UnityEngine.Random.InitState(3);
        Host.BuildScene();
        balloon = Object.FindAnyObjectByType<BalloonController>();
        body = balloon.GetComponent<Rigidbody2D>();
        game = Object.FindAnyObjectByType<GameController>();
        Frames(1);
    }

    protected static void Frames(int count, params KeyCode[] keys)
    {
        for (var i = 0; i < count; i++)
        {
            Engine.Frame(keys);
        }
    }

    protected static List<GameObject> Generated()
    {
        return Object.FindObjectsOfType(typeof(FallingObject)).Select(f => ((FallingObject)f).gameObject).ToList();
    }

    /// <summary>
    /// Lifts the balloon a row a frame, straight up the middle of the shaft, until a generated
    /// object that matches stands more than 2 above it.
    /// </summary>
    protected GameObject Ahead(Func<GameObject, bool> match)
    {
        for (var i = 0; i < 500; i++)
        {
            var found = Generated().FirstOrDefault(o => match(o) && o.transform.position.y > Y + 2);
            if (found != null)
            {
                return found;
            }
            PlaceBalloon(0, Y + 1);
            Frames(1);
        }
        throw new InvalidOperationException("nothing of the kind was generated");
    }

    protected void PlaceBalloon(float x, float y)
    {
        balloon.transform.position = new Vector3(x, y, 0);
    }

    protected float Y => balloon.transform.position.y;

    protected static TextMesh Text(string name)
    {
        return GameObject.Find(name).GetComponent<TextMesh>();
    }

    /// <summary>
    /// The atlas cell that an object shows.
    /// </summary>
    protected static (float, float) Cell(GameObject obj)
    {
        var rect = obj.GetComponent<SpriteRenderer>().sprite.rect;
        return (rect.x / 96, rect.y / 96);
    }

    protected static (float, float) Cell(Assets.Sprites sprite)
    {
        return (sprite.getX(), sprite.getY());
    }

    protected static List<TextMesh> Popups()
    {
        return Object.FindObjectsOfType(typeof(TextPopup)).Select(p => ((TextPopup)p).GetComponent<TextMesh>()).ToList();
    }
}
