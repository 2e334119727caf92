// Unity エンジンの代わり(シーンの読み込み)
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement;

public static class SceneManager
{
    // シーンを作る関数
    public static readonly Dictionary<string, Action> scenes = new();
    public static string activeScene;

    public static void LoadScene(string sceneName)
    {
        Object.scene.Clear();
        activeScene = sceneName;
        // Builds the scene at once, unlike Unity, which loads it in the next frame.
        scenes[sceneName]();
    }
}
