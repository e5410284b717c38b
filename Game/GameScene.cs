/*
 * Builds the scene in code: a physics player driven by Movement, helper objects that track it
 * through Follow, three cameras, two texts, a pillar prefab and one Game object whose
 * CameraChange, Generator and GameEnding scripts receive those objects through public fields. Play
 * advances the engine in fixed frames, Pillars finds spawned pillars and Status renders the
 * visible state as one line.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// Scena gry zbudowana w kodzie (w Unity trzymał ją edytor)
public class GameScene
{
    public GameObject player, forceDirection, sideDirection, cameraThird, cameraSky, cameraScene, textStart, textInfo;
    public Generator generator;

    public GameScene()
    {
        // Must come before any new GameObject: Load clears Engine.objects, which every GameObject
        // constructor joins, so objects made earlier would drop out of the frame loop.
        Engine.Load();
        player = new GameObject("Player");
        player.tag = "Player";
        player.transform.position = new Vector3(0, 1.5f, 0);
        player.transform.localScale = new Vector3(3, 3, 3);
        player.AddComponent<Rigidbody>();
        player.AddComponent<Collider>();
        player.AddComponent<Renderer>();
        Movement movement = player.AddComponent<Movement>();
        // Follower reads the player's position, so the player must exist first; these two start at
        // (0, 1.5, 1) and (1, 1.5, 0).
        forceDirection = Follower("ForceDirection", new Vector3(0, 0, 1), false);
        sideDirection = Follower("SideDirection", new Vector3(1, 0, 0), false);
        movement.forceDirection = forceDirection.transform;
        movement.sideDirection = sideDirection.transform;

        cameraThird = Follower("CameraThird", new Vector3(0, 5, -10), true);
        cameraSky = Follower("CameraSky", Vector3.zero, false);
        cameraSky.GetComponent<Follow>().followY = false;   // wysokość trzyma CameraChange
        cameraSky.transform.position = new Vector3(0, 100, 0);
        cameraSky.SetActive(false);
        cameraScene = new GameObject("CameraScene");
        cameraScene.transform.position = new Vector3(60, 30, -60);
        cameraScene.SetActive(false);
        textStart = new GameObject("TextStart");
        textStart.AddComponent<Text>();
        textInfo = new GameObject("TextInfo");
        textInfo.AddComponent<Text>().color = new Color(0, 0, 0, 0);
        textInfo.SetActive(false);

        // prefab kolumny to zasób, nie obiekt sceny
        GameObject pillarPrefab = new GameObject("Pillar");
        pillarPrefab.AddComponent<Collider>();
        pillarPrefab.AddComponent<Renderer>();
        pillarPrefab.AddComponent<AudioSource>();
        pillarPrefab.AddComponent<RaisePillar>();
        // Taking it out of Engine.objects keeps the frame loop from sending it messages or testing
        // it for collisions, while Instantiate can still copy its components.
        Engine.objects.Remove(pillarPrefab);

        GameObject game = new GameObject("Game");
        CameraChange cameraChange = game.AddComponent<CameraChange>();
        cameraChange.cameraThird = cameraThird;
        cameraChange.cameraSky = cameraSky;
        generator = game.AddComponent<Generator>();
        generator.player = player;
        generator.pillarGroup = new GameObject("Pillars").transform;
        generator.pillarPrefab = pillarPrefab;
        for (int i = 0; i < generator.sounds.Length; i++)
            generator.sounds[i] = new AudioClip { name = "sound" + i };
        for (int i = 0; i < generator.spawnColors.Length; i++)
            generator.spawnColors[i] = new Color(i / 14f, 1 - i / 14f, i % 3 * 0.5f, 1);
        GameEnding ending = game.AddComponent<GameEnding>();
        ending.player = player;
        ending.cameraThird = cameraThird;
        ending.cameraSky = cameraSky;
        ending.cameraScene = cameraScene;
        ending.textInfo = textInfo;
        ending.textStart = textStart;
    }

    GameObject Follower(string name, Vector3 offset, bool lerp)
    {
        GameObject follower = new GameObject(name);
        follower.transform.position = player.transform.position + offset;
        Follow follow = follower.AddComponent<Follow>();
        follow.objectToFollow = player;
        follow.followX = follow.followY = follow.followZ = true;
        follow.lerpX = follow.lerpY = follow.lerpZ = lerp;
        follow.offset = offset;
        return follower;
    }

    /// <summary>
    /// The implicit bool test skips destroyed objects the frame has not yet removed; the prefab
    /// never counts, being outside Engine.objects.
    /// </summary>
    public IEnumerable<GameObject> Pillars() => Engine.objects.Where(o => o && o.transform.parent == generator.pillarGroup);

    // klatki po 0.02 s, do końca czasu albo wyjścia z gry
    public void Play(float seconds)
    {
        // Frame count is seconds / 0.02 rounded, so 1 s gives 50 frames and 0.06 s gives 3; zero
        // or negative seconds give none, and the loop stops early once Application.ended is set.
        for (int frame = 0; frame < Math.Round(seconds / Engine.step) && !Application.ended; frame++)
            Engine.Frame();
    }

    // to, co pokazałby ekran
    public string Status()
    {
        // Scene camera wins over sky, sky over third-person; the third-person camera is named even
        // when inactive.
        GameObject camera = cameraScene.activeSelf ? cameraScene : cameraSky.activeSelf ? cameraSky : cameraThird;
        string status = $"t={Time.realtimeSinceStartup:F2} player={player.transform.position} scale={player.transform.localScale}"
            + $" color={player.renderer.material.color} camera={camera.name} {camera.transform.position}";
        if (cameraScene.activeSelf)
            status += " facing=" + cameraScene.transform.forward;
        status += $" pillars={Pillars().Count()} doSpawn={generator.doSpawn} textStart={(textStart.activeSelf ? "on" : "off")}";
        if (textInfo.activeSelf)
            status += $" textInfo.alpha={textInfo.GetComponent<Text>().color.a:F2}";
        return status;
    }
}
