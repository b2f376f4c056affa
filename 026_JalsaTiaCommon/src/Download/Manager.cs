/*
 * Shows and hides the download scene by loading it additively and unloading it by name through
 * Unity's SceneManager.
 */
using System;
using UnityEngine.SceneManagement;

namespace JalsaTia.Common.Download
{

public class Manager
{
    public Manager()
    {
        // Each new Manager replaces Instance, so it refers to the most recently created one.
        Instance = this;
    }

    public Action OnEndDownload {get;set; }
    public static Manager Instance {get;private set;}

    private const string SCENE_NAME = "Common_Download_Legacy";

    public void Show()
    {
        SceneManager.LoadSceneAsync(SCENE_NAME, LoadSceneMode.Additive);
    }

    public void Hide()
    {
        SceneManager.UnloadSceneAsync(SCENE_NAME);
    }
}
}
