/*
 * Checks the balloon shaft scene through three tests, each starting after the first frame with a
 * fixed seed. They cover the walls and sprites built at start, how keys change the balloon's
 * velocity and how the camera follows, and how the shaft grows upward while objects below are
 * removed.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class ShaftTests : SceneTest
{
    [Fact]
    public void StartBuildsTheWallsAroundTheBalloonAndDressesIt()
    {
        var tiles = Generated().Select(o => o.transform.position).ToList();
        // Nineteen rows, -9 through 9, must each have a tile on both walls; row 0 sits at y -2.23.
        for (var row = -9; row <= 9; row++)
        {
            var y = -2.23f + row;
            Assert.Contains(tiles, p => p.x == GameController.minX && Math.Abs(p.y - y) < 0.01f);
            Assert.Contains(tiles, p => p.x == GameController.maxX && Math.Abs(p.y - y) < 0.01f);
        }
        Assert.Equal(Cell(Assets.Sprites.BALLOON_2), Cell(balloon.gameObject));
        Assert.Equal(Cell(Assets.Sprites.BALLOON_STRING), Cell(GameObject.Find("RopeSection")));
        Assert.Equal(2.1f, balloon.laughingStatus, 0.001f);
    }

    [Fact]
    public void KeysSteerTheClimbingBalloonWithinItsLimits()
    {
        var camera = balloon.mainCamera.transform;
        var start = Y;
        Frames(50);
        // Fifty frames of plain climbing should lift the balloon by about 1, within 0.02.
        Assert.Equal(1f, Y - start, 0.02f);
        Assert.Equal(0f, balloon.transform.position.x);
        Assert.Equal(Y + 2.5f, camera.position.y, 0.05f);

        PlaceBalloon(-3, Y);
        Frames(72, KeyCode.D);
        Assert.Equal(7f, body.velocity.x);
        Frames(10, KeyCode.LeftArrow);
        Assert.Equal(6f, body.velocity.x, 0.001f);

        Frames(20, KeyCode.W);
        Assert.Equal(balloon.MapSpeedY + 1, body.velocity.y, 0.001f);
        Frames(20, KeyCode.DownArrow);
        Assert.Equal(balloon.MapSpeedY - 0.5f, body.velocity.y, 0.001f);

        var cameraY = camera.position.y;
        // The camera must keep its height after the balloon drops 5 below it.
        PlaceBalloon(balloon.transform.position.x, Y - 5);
        Frames(1);
        Assert.Equal(cameraY, camera.position.y);
    }

    [Fact]
    public void TheShaftGrowsAboveAndIsClearedBelow()
    {
        Frames(600);
        Assert.True(Y > 10);
        var generated = Generated().Select(o => o.transform.position).ToList();
        Assert.True(generated.Where(p => p.x == GameController.minX).Max(p => p.y) >= Y + 9);
        Assert.True(generated.Where(p => p.x == GameController.maxX).Max(p => p.y) >= Y + 9);
        // Every remaining object must sit at or above Y plus despawnBorder.
        Assert.All(generated, p => Assert.True(p.y >= Y + GameController.despawnBorder));
    }
}
