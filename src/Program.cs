/*
 * Runs the game from standard input. Load registers builders for the play scene and the clear
 * scene, then loads the play scene. Each input line becomes one Play call, and every line, even
 * one that is ignored, is followed by a printed Status line. BuildGameScene keeps the player and
 * stage controller in static fields, and Play and Status read them back. Play sets the shared
 * Input values before it advances frames.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

// ホストの役: シーンを作り、打った入力でフレームを進める
public static class Program
{
    public static GameObject player;
    public static StageGanerator controller;
    /// <summary>
    /// Counts frames in which the player walked, across all Play calls; Load does not reset it.
    /// </summary>
    private static int walkFrames;

    public static void Main()
    {
        Load();
        // Status is printed after every line, parsed or not.
        for (string line; (line = Console.ReadLine()) != null; Console.WriteLine(Status()))
        {
            var words = line.Split(' ');
            if (words[0] == "click")
            {
                Play(0, 1, true);
            }
            else if (words.Length == 2 && float.TryParse(words[0], out var horizontal) && int.TryParse(words[1], out var frames))
            {
                // Only two words parsing as float and int get here; "1 20" holds the axis at 1 for
                // 20 frames.
                Play(horizontal, frames);
            }
        }
    }

    public static void Load()
    {
        // Both scene names must match the strings that Play, Status and the tests compare with.
        // Writing them again on each Load overwrites the old builders, so Load can run more than
        // once.
        SceneManager.scenes["GameScnene"] = BuildGameScene;
        SceneManager.scenes["GameGoolScnene"] = () => new GameObject("GameClear").AddComponent<GameClearController>();
        SceneManager.LoadScene("GameScnene");
    }

    private static void BuildGameScene()
    {
        player = new GameObject("Player") { tag = "Player" };
        player.AddComponent<Animator>();
        player.AddComponent<AudioSource>();
        player.AddComponent<PlayerController>().walkSE = new AudioClip();
        var camera = new GameObject("Camera") { tag = "MainCamera" };
        camera.transform.position = new Vector3(0, 1, -10);
        camera.AddComponent<Camera>();
        camera.AddComponent<CameraControler>();
        controller = new GameObject("Stage").AddComponent<StageGanerator>();
        // Poster and Door are the only stages marked strange.
        controller.stages = new[] { Stage("Hall", false), Stage("Stairs", false), Stage("Poster", true), Stage("Door", true) };
        controller.trueStage = Stage("Clock", false);
        controller.goolStage = Stage("Goal", false);
        // Ten sprites named "0" to "9"; Status prints the current one's name as the sign.
        controller.exitSpriteNum = Enumerable.Range(0, 10).Select(i => new Sprite { name = i.ToString() }).ToArray();
        controller.exitSprite = new GameObject("Exit").AddComponent<SpriteRenderer>();
        controller.exitSprite.sprite = controller.exitSpriteNum[0];
        // Only this Hall clone is in the scene, so it is what FindWithTag("Stage") finds first.
        UnityEngine.Object.Instantiate(controller.stages[0]);
    }

    private static GameObject Stage(string name, bool strange)
    {
        // inScene false keeps prefabs out of Object.scene, so tag lookups only see clones.
        var prefab = new GameObject(name, false) { tag = "Stage" };
        prefab.AddComponent<StrangeStage>().strangeStage = strange;
        return prefab;
    }

    public static void Play(float horizontal, int frames, bool click = false)
    {
        Input.horizontal = horizontal;
        // Every Play sets both values, so a click lasts only for that call.
        Input.mouseButton0 = click;
        for (var i = 0; i < frames; i++)
        {
            Application.PlayFrame();
            // 歩くアニメのイベント: 足音
            if (SceneManager.activeScene == "GameScnene" && player.GetComponent<Animator>().GetBool("Walk") && ++walkFrames % 20 == 0)
            {
                // The check runs after the frame, and the counter only rises while Walk is true.
                // Starting from 0, the 20th walking frame plays the first footstep.
                player.GetComponent<PlayerController>().WalkSE();
            }
        }
    }

    public static string Status()
    {
        if (SceneManager.activeScene != "GameScnene")
        {
            // For example "GameGoolScnene"; the player fields are not read outside the play scene.
            return SceneManager.activeScene;
        }
        var stage = GameObject.FindWithTag("Stage");
        var audio = player.GetComponent<AudioSource>();
        // steps counts only footsteps played at a volume above zero.
        return $"GameScnene x={player.transform.position.x:0.0} facing={player.transform.localScale.x} camera={Camera.main.transform.position.x:0.0}"
            + $" walk={player.GetComponent<Animator>().GetBool("Walk")} volume={audio.volume} steps={audio.played.Count(p => p.volume > 0)}"
            + $" stage={stage.name} anomaly={stage.GetComponent<StrangeStage>().strangeStage} sign={controller.exitSprite.sprite.name}";
    }
}
