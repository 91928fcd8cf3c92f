/*
 * Drives a new Scene frame by frame, 0.02 seconds each, with held keys, and checks the velocity,
 * position, rotation and animator parameters that the player scripts reach.
 */
using UnityEngine;
using Xunit;

public class SceneTests
{
    private readonly Scene scene = new();

    private void Hold(string keys, int frames)
    {
        for (var i = 0; i < frames; i++)
            scene.Frame(keys);
    }

    [Fact]
    public void Run()
    {
        Hold("A", 50);
        Assert.Equal(-5, scene.body.velocity.X, 0.01);
        Hold("A D", 50);
        Assert.Equal(0, scene.body.velocity.X, 0.01);
    }

    [Fact]
    public void JumpOnlyFromTheFloor()
    {
        Hold("Space", 1);
        Assert.Equal(6, scene.body.velocity.Y);
        // After the jump frame at velocity 6, y is 0.12, above the floor top at 0.
        Hold("", 1);
        Assert.True((bool)scene["inAir"]);
        Hold("Space", 1);
        Assert.Equal(6, scene.body.velocity.Y);
    }

    [Fact]
    public void Reset()
    {
        // Thirty frames at no more than 0.1 per frame end at x 3 at most, short of the wall at x
        // 5.
        Hold("D", 30);
        Hold("R", 1);
        Assert.Equal(0, scene.body.transform.position.X, 0.2);
    }

    [Fact]
    public void FacingStaysOnTheLastSide()
    {
        Hold("A", 1);
        Hold("", 40);
        Assert.True(Quaternion.Dot(scene.body.transform.rotation, Quaternion.Euler(0f, -91f, 0f)) > 0.9999f);
    }

    [Fact]
    public void AnimatedSpeedEasesToZeroAtTheWall()
    {
        // Sixty frames at no more than 0.1 per frame can carry the player up to 6 units, which
        // covers the 5 units to the wall.
        Hold("D", 20);
        Assert.True((float)scene["velocity"] > 0.95f);
        Hold("D", 40);
        Assert.True((float)scene["velocity"] < 0.05f);
        Hold("A", 20);
        Assert.True((float)scene["velocity"] > 0.5f);
    }
}
