using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class MoodTests : SceneTest
{
    /// <summary>
    /// Sets the mood just below an onlooker on the given side, lets the balloon climb past it and
    /// tells what that scored.
    /// </summary>
    (GameObject, float) PassOnlooker(bool right, float mood)
    {
        // The first onlooker ahead on the chosen side; x > 0 means right.
        var figure = Ahead(o => o.GetComponent<Figure>() != null && o.transform.position.x > 0 == right);
        PlaceBalloon(0, figure.transform.position.y - 0.1f);
        Frames(1);
        balloon.laughingStatus = mood;
        var score = game.score;
        Frames(10);
        return (figure, game.score - score);
    }

    [Fact]
    public void AnOnlookerScoresTheMoodOnceAsTheBalloonPasses()
    {
        var (figure, points) = PassOnlooker(true, 4.5f);

        // Mood 4.5 scores 1.5. No whole mood scores zero: 1 gives -0.5 and 2 gives +0.5.
        Assert.Equal(1.5f, points);
        Assert.Equal("Score: " + game.score, Text("Score").text);
        var popup = Popups().Last();
        Assert.Equal(("+1.5", Color.green), (popup.text, popup.color));
        Assert.Equal(figure.transform.position.x + 0.5f, popup.transform.position.x);
        Assert.Equal(Cell(Assets.Sprites.BALCON_FIGURE_RIGHT_4), Cell(figure));

        // A second pass past the same onlooker scores nothing.
        var score = game.score;
        PlaceBalloon(0, figure.transform.position.y - 0.1f);
        Frames(10);
        Assert.Equal(score, game.score);
    }

    [Theory]
    [InlineData(0.5f, -1f, "-1", 0)]
    [InlineData(1.5f, -0.5f, "-0.5", 1)]
    [InlineData(2.5f, 0.5f, "+0.5", 2)]
    [InlineData(3.5f, 1f, "+1", 3)]
    [InlineData(4.5f, 1.5f, "+1.5", 4)]
    public void EachWholeMoodHasItsScoreAndFrame(float mood, float points, string popup, int frame)
    {
        var (figure, scored) = PassOnlooker(false, mood);

        Assert.Equal(points, scored);
        var text = Popups().Last();
        // Losses show red and gains green.
        Assert.Equal((popup, points < 0 ? Color.red : Color.green), (text.text, text.color));
        var frames = new[] { Assets.Sprites.BALCON_FIGURE_LEFT_0, Assets.Sprites.BALCON_FIGURE_LEFT_1, Assets.Sprites.BALCON_FIGURE_LEFT_2, Assets.Sprites.BALCON_FIGURE_LEFT_3, Assets.Sprites.BALCON_FIGURE_LEFT_4 };
        Assert.Equal(Cell(frames[frame]), Cell(figure));
    }

    [Theory]
    [InlineData(-0.6f, 2f, 0f)]
    [InlineData(-0.4f, 2f, 0.3f)]
    [InlineData(1.4f, 2f, 0.3f)]
    [InlineData(1.6f, 2f, 0f)]
    [InlineData(0.5f, 0.01f, 1.2f)]
    public void ATrumpetBlowsTheBalloonAwayWithinItsRows(float above, float away, float push)
    {
        // No other trumpet within 3 rows, so only one push acts.
        var trumpet = Ahead(o => o.GetComponent<Trompet>() != null
            && !Generated().Any(t => t.GetComponent<Trompet>() != null && t != o && Math.Abs(t.transform.position.y - o.transform.position.y) < 3)).transform.position;
        // The balloon stands `away` from the trumpet, toward the middle of the shaft.
        var x = trumpet.x < 0 ? trumpet.x + away : trumpet.x - away;
        PlaceBalloon(x, trumpet.y + above);
        body.velocity = Vector2.zero;
        Frames(1);

        // The push reaches from between 0.6 and 0.4 below the trumpet to between 1.4 and 1.6 above
        // it. It is 0.3 at 2 away and 1.2 at 0.01 away, directed away from the trumpet.
        Assert.Equal(Math.Sign(x - trumpet.x) * push, body.velocity.x, 0.001f);
    }

    [Fact]
    public void TheMoodDrainsAndShowsOnTheBalloon()
    {
        var mood = balloon.laughingStatus;
        Frames(50);
        // The mood drains about 0.01 every 50 frames.
        Assert.Equal(mood - 0.01f, balloon.laughingStatus, 0.0005f);

        balloon.laughingStatus = 3.5f;
        // The 30 frames let the sway start before the rotation is sampled.
        Frames(30);
        var rotations = Enumerable.Range(0, 30).Select(_ =>
        {
            Frames(1);
            return body.rotation;
        }).ToList();
        Assert.Contains(rotations, r => r > 0);
        Assert.Contains(rotations, r => r < 0);

        balloon.laughingStatus = 1.5f;
        Frames(30);
        Assert.Equal(0f, body.rotation);
        Assert.Equal(Cell(Assets.Sprites.BALLOON_1), Cell(balloon.gameObject));
    }

    [Theory]
    [InlineData(0.5f, 0)]
    [InlineData(2.5f, 2)]
    [InlineData(3.5f, 3)]
    [InlineData(4.5f, 4)]
    public void TheBalloonShowsItsWholeMood(float mood, int frame)
    {
        balloon.laughingStatus = mood;
        Frames(1);

        var frames = new[] { Assets.Sprites.BALLOON_0, Assets.Sprites.BALLOON_1, Assets.Sprites.BALLOON_2, Assets.Sprites.BALLOON_3, Assets.Sprites.BALLOON_4 };
        Assert.Equal(Cell(frames[frame]), Cell(balloon.gameObject));
    }

    [Fact]
    public void APopupRisesAndFadesWhileTheScoreFollowsTheBalloon()
    {
        game.increaseScore(1.5f, balloon.gameObject);
        Assert.Equal("Score: 1.5", Text("Score").text);
        var popup = Popups().Single();
        var start = popup.transform.position.y;

        // A popup holds still and opaque for 24 frames, then rises and fades, and is gone within
        // 79.
        Frames(24);
        Assert.Equal(start, popup.transform.position.y);
        Assert.Equal(1f, popup.color.a);
        Frames(10);
        Assert.True(popup.transform.position.y > start);
        Assert.True(popup.color.a < 1);
        Frames(45);
        Assert.Empty(Popups());

        // The score text stays 1.8 below the balloon.
        Assert.Equal(Y - 1.8f, GameObject.Find("Score").transform.position.y, 0.001f);
    }
}
