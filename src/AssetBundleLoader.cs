/*
 * Switches to the named scene with SceneManager.LoadScene, which replaces the loaded scenes. When
 * a callback is given, a sceneLoaded handler is subscribed before the load starts.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

/// <summary>
/// Loads a level ("login", "main", "guide") and calls back once it stands.
/// </summary>
public class AssetBundleLoader
{
    static AssetBundleLoader _instance;
    public static AssetBundleLoader Instance
    {
        get
        {
            // Created on first access. The class holds no other state, so every caller shares this
            // one instance.
            if (_instance == null)
                _instance = new AssetBundleLoader();
            return _instance;
        }
    }

    public void LoadLevelAsset(string level, Action onLoaded = null)
    {
        if (onLoaded != null)
        {
            // Declared as null first so that the lambda can name itself when it unsubscribes,
            // which keeps it a one-shot handler.
            UnityAction<Scene, LoadSceneMode> loaded = null;
            loaded = (scene, mode) =>
            {
                SceneManager.sceneLoaded -= loaded;
                onLoaded();
            };
            SceneManager.sceneLoaded += loaded;
        }
        SceneManager.LoadScene(level);
    }
}
