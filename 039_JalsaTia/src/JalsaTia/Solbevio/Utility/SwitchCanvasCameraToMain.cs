/*
 * If more than one scene is loaded and the Canvas renders in camera space, it destroys the
 * Canvas's own camera object and uses the main camera instead.
 */
#region Namespace
using UnityEngine;
using UnityEngine.SceneManagement;
#endregion

namespace JalsaTia.Solbevio.Utility
{
    /// <summary>
    /// 複数シーンが読み込まれている場合、Canvasのカメラをメインカメラに切り替える
    /// </summary>
    [RequireComponent(typeof(Canvas))]
    public class SwitchCanvasCameraToMain : MonoBehaviour
    {
        private void Awake()
        {
            var canvas = GetComponent<Canvas>();
            // With a single scene loaded, or in any other render mode, the canvas keeps its
            // camera.
            if (SceneManager.sceneCount > 1 && canvas.renderMode == RenderMode.ScreenSpaceCamera)
            {
                Destroy(canvas.worldCamera.gameObject);
                canvas.worldCamera = Camera.main;
            }
        }
    }
}
