using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityModule.ProjectManagement;
using UniRx;
using UnityEngine.Events;
using ProjectManager = UnityModule.ProjectManagement.Manager;

namespace JalsaTia.Common.Loading
{
    /// <summary>
    /// ロード画面と一定の時間を後に処理して、ロード画面を消す処理を行うクラス。
    /// </summary>
    public class Manager
    {
        /// <summary>
        /// Scene名。
        /// </summary>
        private const string SCENE_NAME = "Common_Loading";
        /// <summary>
        /// ロード画面を出現してから動作を始める間隔の時間。単位は秒。
        /// </summary>
        private const float INTERVAL_TIME_UNTIL_SHOW_SCENE = 0.5f;
        /// <summary>
        /// ロード画面が出現してから消すまでの間隔の時間。単位は秒。
        /// </summary>
        private const float INTERVAL_TIME_SHOWING_SCENE = 1.0f;

        /// <summary>
        /// ロード画面の動作が終了の処理。
        /// </summary>
        /// <returns>なし</returns>
        public static Action OnEnd { get; set; }
        /// <summary>
        /// Singleton。
        /// </summary>
        public static Manager Instance { get; private set; }

        /// <summary>
        /// Managerのコンストラクタ。
        /// </summary>
        /// <returns>なし</returns> 
        /// <remarks> 
        /// コンストラクタでは、
        /// シングルトンを作る。
        /// </remarks>
        public Manager()
        {
            // Every new Manager replaces the shared instance.
            Instance = this;
        }

        /// <summary>
        /// ロード画面を出現させる。
        /// </summary>
        /// <param name="projectName">ロード画面の所属しているProject</param>
        /// <param name="loadSceneName">次のScene名</param>
        /// <param name="unloadSceneNames">消すべきScene名</param>
        /// <returns>なし</returns> 
        public void Show(string projectName, string loadSceneName, string[] unloadSceneNames)
        {
            // Must be registered before the loading scene can unload; the handler removes itself
            // after it fires once. If Show is called twice before that, the handler is added twice
            // and OnEnd runs twice.
            SceneManager.sceneUnloaded += SceneUnloaded;
            ShowLoadingScene(projectName, loadSceneName, unloadSceneNames);
        }
        /// <summary>
        /// ロード画面を消します。
        /// </summary>
        /// <returns>なし</returns> 
        public void Hide()
        {
            // NOTE: Unload the loading scene.
            SceneManager.UnloadSceneAsync(SCENE_NAME);
        }
        /// <summary>
        /// ロード画面を出現させる。
        /// </summary>
        /// <param name="projectName">ロード画面の所属しているProject</param>
        /// <param name="loadSceneName">次のScene名</param>
        /// <param name="unloadSceneNames">消すべきScene名</param>
        /// <returns>なし</returns> 
        private void ShowLoadingScene(string projectName, string loadSceneName, string[] unloadSceneNames)
        {
            // NOTE: Add the Loading scene.
            var loadingSceneDisposable = ProjectManager.Instance.GetProjectLoader(projectName).LoadSceneAsObservable(SCENE_NAME, LoadSceneMode.Additive)
                                                      .Delay(TimeSpan.FromSeconds(INTERVAL_TIME_UNTIL_SHOW_SCENE))
                                                      .Subscribe(_ =>
                                                      {
                                                          // The old scenes are unloaded only after the loading
                                                          // screen is up and the 0.5 second delay has passed,
                                                          // so the swap stays hidden behind it.
                                                          UnloadScenes(projectName, unloadSceneNames);
                                                        LoadNextScene(projectName, loadSceneName);
                                                      });
        }
        /// <summary>
        /// 指定されたScene群を消す。
        /// </summary>
        /// <param name="projectName">Scene群の所属しているProject</param>
        /// <param name="unloadSceneNames">Scene群名</param>
        /// <returns>なし</returns> 
        private void UnloadScenes(string projectName, string[] unloadSceneNames)
        {
            // A null array throws here; an empty one unloads nothing.
            foreach (var sceneName in unloadSceneNames)
            {
                ProjectManager.Instance.GetProjectLoader(projectName).UnloadScene(sceneName);
            }
        }
        /// <summary>
        /// 次のScene名で追加する。
        /// </summary>
        /// <param name="projectName">次のScene名の所属しているProject</param>
        /// <param name="loadSceneName">次のScene名</param>
        /// <returns>なし</returns> 
        private void LoadNextScene(string projectName, string loadSceneName)
        {
            // NOTE: Add the main scene.
            var nextSceneDisposable = ProjectManager.Instance.GetProjectLoader(projectName).LoadSceneAsObservable(loadSceneName, LoadSceneMode.Additive)
                      .Delay(TimeSpan.FromSeconds(INTERVAL_TIME_SHOWING_SCENE))
                      .Subscribe(_ =>
                      {
                              // NOTE: Unload the loading scene.
                              CanvasManager.Instance.Hide();
                      });
        }
        /// <summary>
        /// Sceneを消すイベント。
        /// </summary>
        /// <param name="scene">Scene</param>
        /// <returns>なし</returns>
        /// <remarks>ロード画面を消してから、OnEndのイベントを起動する</remarks>
        public static UnityAction<Scene> SceneUnloaded = (Scene scene) =>
        {
            // Scene name must equal SCENE_NAME; unloads of other scenes are ignored and the
            // handler stays attached.
            if (scene.name == "Common_Loading")
            {
                if (OnEnd != null)
                {
                    // OnEnd is static and is not cleared here, so it runs again on the next
                    // loading unless it is replaced.
                    OnEnd();
                }
                SceneManager.sceneUnloaded -= SceneUnloaded;
            }
        };
    }
}
