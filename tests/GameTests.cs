/*
 * xUnit tests that play a GameScene with at most one held axis per span, then check what its
 * scripts did to positions, velocities, active flags, colours and pillar counts. Play clears every
 * axis before each span, so input held in one call never carries into the next.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// stan silnika jest wspólny: testy po kolei, każdy na nowej scenie
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    /// <summary>
    /// xUnit builds a new GameTests for each test method, so this initializer gives each test a
    /// scene freshly reset by Engine.Load.
    /// </summary>
    GameScene scene = new GameScene();

    void Play(float seconds, string axis = null, float value = 1)
    {
        Input.axes.Clear();
        if (axis != null)
            Input.axes[axis] = value;
        scene.Play(seconds);
    }

    Vector3 Position(GameObject o) => o.transform.position;

    [Fact]
    public void MovementPushesAlongForceAndSideDirections()
    {
        Play(1, "Vertical");
        Assert.True(Position(scene.player).z > 0.4f && Position(scene.player).x == 0);
        Play(1, "Horizontal", -1);
        Assert.True(Position(scene.player).x < -0.4f);
    }

    [Fact]
    public void FollowKeepsOffsetsDirectlyOrLerped()
    {
        Play(2, "Vertical");
        Vector3 player = Position(scene.player);
        Assert.True(Vector3.Distance(Position(scene.forceDirection), player + new Vector3(0, 0, 1)) < 1E-4f);
        Assert.True(Vector3.Distance(Position(scene.sideDirection), player + new Vector3(1, 0, 0)) < 1E-4f);
        // The lerped camera must have left its start at z = -10 by over 0.1, yet still trail its
        // exact offset position, player.z - 10, by over 0.1.
        Assert.InRange(Position(scene.cameraThird).z, -9.9f, player.z - 10.1f);
        // The CameraChange tests expect a press to switch only after more than half a second,
        // hence the 0.6 s wait before each press.
        Play(0.6f);
        Play(0.1f, "CameraChange");
        Play(1, "Horizontal");
        // In sky view the sky camera must match the player's x and z exactly, with no lag.
        Assert.Equal(Position(scene.player).x, Position(scene.cameraSky).x);
        Assert.Equal(Position(scene.player).z, Position(scene.cameraSky).z);
    }

    [Fact]
    public void CameraChangeSwitchesToSkyAtHundredAndBack()
    {
        Play(0.6f);
        Play(0.1f, "CameraChange");
        Assert.True(scene.cameraSky.activeSelf && !scene.cameraThird.activeSelf);
        Play(1, "MouseScrollWheel", -20);
        // Scrolling at -20 for 1 s must stop at a height of 10, and the next switch back to the
        // sky view must reset it to 100.
        Assert.Equal(10, Position(scene.cameraSky).y);
        Play(0.1f, "CameraChange");
        Assert.True(scene.cameraThird.activeSelf && !scene.cameraSky.activeSelf);
        Play(0.6f);
        Play(0.1f, "CameraChange");
        Assert.Equal(100, Position(scene.cameraSky).y);
    }

    [Fact]
    public void CameraChangeWaitsHalfSecondAndKeepsSkyWithinLimits()
    {
        Play(0.6f);
        Play(0.1f, "CameraChange");
        Play(0.2f);
        Play(0.1f, "CameraChange");
        Assert.True(scene.cameraSky.activeSelf);
        Play(1, "MouseScrollWheel", 50);
        Assert.Equal(200, Position(scene.cameraSky).y);
    }

    [Fact]
    public void GeneratorSpawnsPillarsNearThePlayer()
    {
        Play(0.06f);
        GameObject pillar = scene.Pillars().Single();
        Vector3 offset = Position(pillar) - Position(scene.player);
        Assert.True(Vector3.Distance(new Vector3(offset.x, 0, offset.z), Vector3.zero) <= scene.generator.spawnRadius);
        Assert.InRange(pillar.transform.localScale.y, 3, 9);
        int color = Array.IndexOf(scene.generator.spawnColors, pillar.renderer.material.color);
        Assert.True(color >= 0);
        // Each pillar's clip must be sounds[color % sounds.Length], the colour's index wrapped
        // around the sounds array.
        Assert.Same(scene.generator.sounds[color % scene.generator.sounds.Length], pillar.audio.clip);
    }

    [Fact]
    public void GeneratorAddsOneOrTwoEveryTenSeconds()
    {
        scene.generator.doSpawn = -10;   // bez kolumn
        Play(9.9f);
        // It must stay at -10 for 9.9 s, then rise by one or two once 10 s have passed.
        Assert.Equal(-10, scene.generator.doSpawn);
        Play(0.2f);
        Assert.InRange(scene.generator.doSpawn, -9, -8);
    }

    [Fact]
    public void PillarRisesThenFallsWhenThePlayerTouchesIt()
    {
        scene.player.transform.position = new Vector3(0, 30, 0);
        Play(0.1f);
        while (!scene.Pillars().Any())   // wysoka kolumna ginie od razu poniżej -5
        {
            scene.generator.doSpawn = 1;
            Play(0.1f);
        }
        GameObject pillar = scene.Pillars().Single();
        Play(3);
        // After 3 s the pillar's centre must sit at half its height minus 0.5, within 0.05 either
        // way.
        Assert.InRange(Position(pillar).y, pillar.GetComponent<RaisePillar>().height * 0.5f - 0.55f, pillar.GetComponent<RaisePillar>().height * 0.5f - 0.45f);
        // Moving the player onto the pillar's centre makes Engine's box overlap test succeed, so
        // the next frame sends OnCollisionEnter to both.
        scene.player.transform.position = Position(pillar);
        Play(Engine.step);
        Assert.InRange(scene.generator.doSpawn, 19, 23);   // 20..24, jedna już powstaje
        Assert.True(scene.player.rigidbody.velocity.y > 2);
        Assert.Equal(pillar.renderer.material.color, scene.player.renderer.material.color);
        Play(2);
        // The pillar must be destroyed within 2 s, so its implicit bool conversion is false.
        Assert.False(pillar);
    }

    [Fact]
    public void EndingShowsTheSceneCameraAndThenTheText()
    {
        scene.player.transform.position = new Vector3(0, 42, 0);
        Play(Engine.step);
        Assert.True(scene.cameraScene.activeSelf && !scene.cameraThird.activeSelf && !scene.cameraSky.activeSelf);
        Assert.True(Vector3.Distance(scene.cameraScene.transform.forward, (Position(scene.player) - Position(scene.cameraScene)).normalized) < 1E-4f);
        Play(3);
        Assert.True(scene.textInfo.activeSelf && scene.textInfo.GetComponent<Text>().color.a > 0.2f);
    }

    [Fact]
    public void MovementInstantGoTogglesOnceAndFarBallIsPulledBack()
    {
        Play(0.6f);
        Play(0.1f, "InstantGo");
        Play(0.1f);
        Play(0.1f, "InstantGo");
        float speed = scene.player.rigidbody.velocity.z;
        Play(1);
        Assert.True(scene.player.rigidbody.velocity.z > speed + 0.5f);
        scene.player.transform.position = new Vector3(250, 30, 0);
        Play(0.1f);
        Assert.True(scene.player.rigidbody.velocity.x < 0);
    }

    [Fact]
    public void TextStartGoesOffAfterSevenSecondsAndCancelQuits()
    {
        scene.player.transform.position = new Vector3(0, 30, 0);
        Play(6.9f);
        Assert.True(scene.textStart.activeSelf);
        Play(0.2f);
        Assert.False(scene.textStart.activeSelf);
        // One frame of Cancel must set Application.ended, which stops Play and the program's input
        // loop.
        Play(Engine.step, "Cancel");
        Assert.True(Application.ended);
    }
}
