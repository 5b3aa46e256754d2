using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class CollisionTests : SceneTest
{
    /// <summary>
    /// A death-layer object showing the left-pointing sting, more than 2 above the balloon.
    /// </summary>
    GameObject LeftSpike()
    {
        return Ahead(o => o.layer == GameController.DEATH_LAYER && Cell(o) == Cell(Assets.Sprites.STING_LEFT));
    }

    [Fact]
    public void ASpikeEndsTheRunOnce()
    {
        var spike = LeftSpike();
        PlaceBalloon(-3, spike.transform.position.y);
        // Standard output is swapped for a StringWriter only while the frames run, so the death
        // message can be checked.
        var console = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        Frames(15, KeyCode.LeftArrow);
        Console.SetOut(console);

        Assert.Contains("U have died", output.ToString());
        var lostY = GameObject.Find("Lost").transform.position.y;
        Assert.Equal(lostY - 1, GameObject.Find("Restart").transform.position.y, 0.001f);
        // After a death, Restart sits 1 below Lost, the balloon 102 below it and the score about
        // 3.8 below it.
        Assert.Equal(lostY - 2 - 100, Y, 0.001f);
        Assert.Equal(lostY - 2 - 1.8f, GameObject.Find("Score").transform.position.y, 0.05f);

        // A second hit on the spike after the death leaves Lost and the balloon where they are, so
        // the run ends only once.
        PlaceBalloon(spike.transform.position.x + 0.5f, spike.transform.position.y);
        Frames(1);
        Assert.Equal(lostY, GameObject.Find("Lost").transform.position.y);
        Assert.Equal(spike.transform.position.y, Y, 0.001f);
    }

    [Fact]
    public void AWallWithoutSpikesOnlyStopsTheBalloon()
    {
        // An object two in from the left wall with nothing one column further in within 3 rows, so
        // the balloon meets only the wall column.
        var row = Ahead(o => o.transform.position.x == GameController.minX + 2
            && !Generated().Any(s => s.transform.position.x == GameController.minX + 3 && Math.Abs(s.transform.position.y - o.transform.position.y) < 3)).transform.position.y;
        PlaceBalloon(-3, row);
        Frames(40, KeyCode.LeftArrow, KeyCode.DownArrow);

        Assert.Equal(-4.1f, balloon.transform.position.x, 0.01f);
        Assert.Equal(0f, body.velocity.x);
        Assert.False(balloon.dead);
        Assert.Equal(-100f, GameObject.Find("Lost").transform.position.y);
    }

    [Fact]
    public void ReturnRestartsOnlyALostRun()
    {
        // While the run is alive, Return keeps the score and lets the balloon stay above its start
        // at -2.23.
        game.increaseScore(1, balloon.gameObject);
        balloon.laughingStatus = 4;
        Frames(1, KeyCode.Return);
        Assert.Equal("Score: 1", Text("Score").text);
        Assert.True(Y > -2.23f);

        var spike = LeftSpike();
        PlaceBalloon(-3, spike.transform.position.y);
        Frames(15, KeyCode.LeftArrow);
        // Taken before Return so the test can check that every generated object is replaced.
        var old = Generated();
        Frames(1, KeyCode.Return);

        Assert.Equal(-100f, GameObject.Find("Lost").transform.position.y);
        Assert.Equal(-100f, GameObject.Find("Restart").transform.position.y);
        Assert.Equal("Score: 0", Text("Score").text);
        Assert.Equal(new Vector3(0, -2.23f, 0), balloon.transform.position);
        Assert.Equal(0f, balloon.mainCamera.transform.position.y);
        Assert.Equal(2.1f, balloon.laughingStatus);
        var now = Generated();
        Assert.Empty(now.Intersect(old));
        // The new walls run from 9 rows above the start to 9 below: -2.23 + 9 = 6.77 and -2.23 - 9
        // = -11.23.
        Assert.Contains(now, o => o.transform.position.x == GameController.minX && Math.Abs(o.transform.position.y - 6.77f) < 0.01f);
        Assert.Contains(now, o => o.transform.position.x == GameController.maxX && Math.Abs(o.transform.position.y + 11.23f) < 0.01f);
    }

    [Fact]
    public void FeathersLiftTheMoodAndScore()
    {
        for (var count = 0; count < 2; count++)
        {
            // Away from onlookers, which score as the balloon passes them.
            var feather = Ahead(o => o.layer == GameController.HAPPY_LAYER
                && !Generated().Any(f => f.GetComponent<Figure>() != null && Math.Abs(f.transform.position.y - o.transform.position.y) < 2));
            var at = feather.transform.position;
            // The first frame comes before the mood and score are read, so only the pickup counts;
            // the drain over 14 frames stays inside the 0.01 tolerance.
            PlaceBalloon(at.x, at.y - 1.2f);
            Frames(1);
            var mood = balloon.laughingStatus;
            var score = game.score;
            Frames(14);

            Assert.Equal(mood + 1, balloon.laughingStatus, 0.01f);
            Assert.Equal("Score: " + (score + 1), Text("Score").text);
            var popup = Popups().Last();
            Assert.Equal(("+1", Color.green), (popup.text, popup.color));
            Assert.Equal(at.x + 0.5f, popup.transform.position.x);
            Assert.DoesNotContain(feather, Generated());
        }
    }

    [Fact]
    public void AFeatherLeftBelowCostsAMoodPoint()
    {
        var feather = Ahead(o => o.layer == GameController.HAPPY_LAYER);
        // Moved 10.5 below the balloon.
        feather.transform.position = new Vector3(feather.transform.position.x, Y - 10.5f, 0.5f);
        var mood = balloon.laughingStatus;
        Frames(1);

        Assert.Equal(mood - 1, balloon.laughingStatus, 0.01f);
        Assert.DoesNotContain(feather, Generated());
    }

    [Fact]
    public void APushZoneDrivesTheBalloonAlongItsRightAxisUntilLeft()
    {
        // The zone's right axis points to -x, so its back edge is at x = 2.
        var zone = new GameObject("Push");
        zone.layer = 13;
        zone.transform.position = new Vector3(0, Y + 1.5f, 0);
        zone.transform.localScale = new Vector3(4, 1, 1);
        zone.transform.Rotate(new Vector3(0, 0, 180));
        zone.AddComponent<BoxCollider2D>().isTrigger = true;

        Frames(25);
        Assert.True(balloon.beingpushed);
        var gains = new float[2];
        for (var i = 0; i < gains.Length; i++)
        {
            // The balloon is placed 1 from the back edge, then 3 from it, each time from rest, so
            // one frame's gain shows how the push weakens farther from that edge.
            PlaceBalloon(1 - 2 * i, zone.transform.position.y);
            body.velocity = Vector2.zero;
            Frames(1);
            gains[i] = -body.velocity.x;
        }
        Assert.True(gains[0] > gains[1] && gains[1] > 0);

        // 3 above a zone 1 high, so outside it; the x speed must then stay the same.
        PlaceBalloon(0, zone.transform.position.y + 3);
        Frames(1);
        Assert.False(balloon.beingpushed);
        var speed = body.velocity.x;
        Frames(5);
        Assert.Equal(speed, body.velocity.x);
    }
}
