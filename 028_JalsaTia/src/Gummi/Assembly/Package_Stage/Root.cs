/*
 * Root of the additively loaded stage scene, reachable through a static instance that Awake sets
 * and OnDestroy clears. Escape or the close button calls HideScene, which plays the canvas Hide
 * animation. CanvasManager.OnEndHide then calls UnloadScene, which shows the package canvas again
 * and unloads this scene. ShowGameScene hands a stage to the game manager and loads the game
 * scene.
 */
using JalsaTia.Gummi.Manager;
using UnityEngine;
using UnityModule;
using UnityModule.ProjectManagement;
using UnityEngine.SceneManagement;
using JalsaTia.Gummi.Library;

namespace JalsaTia.Gummi.Assembly.Package_Stage {
public class Root : MonoBehaviour
{
    private CanvasManager canvasManager;

    /// <summary>
    /// Fetched lazily from goMainCanvas and cached.
    /// </summary>
    public CanvasManager CanvasManager
	{
		get
		{
		    if (canvasManager == null)
            {
                canvasManager = goMainCanvas.GetComponent<CanvasManager>();
            }
            return canvasManager;
		}
	}

    private static Root instance;

    public static Root Instance {
        get { return instance; }
    }

    [SerializeField]
    private GameObject goMainCanvas;

    /// <summary>
    /// Set on the first Escape and never cleared here, so later presses are ignored while the scene
    /// hides and unloads.
    /// </summary>
    bool showingConfirmDialog;

    private void Awake()
    {
        instance = this;

        Input.multiTouchEnabled = false;
    }

    void Start()
    {
        FirebaseAnalytics.LogEventShow("gummi", "stage", 
            new FirebaseAnalytics.Parameter("package_id", JalsaTia.Gummi.Model.Manager.Instance.SelectedPackage.Id));
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // 戻る
            
            // コールバックが終了しないうち(画面が完全に消えないうち)に子供が戻るボタンをタップすると、子供においていかれてしまわないように
            if (showingConfirmDialog)
            {
                return;
            }

            showingConfirmDialog = true;
            
            FirebaseAnalytics.LogEventBack("gummi", "stage", 
                new FirebaseAnalytics.Parameter("package_id", JalsaTia.Gummi.Model.Manager.Instance.SelectedPackage.Id));

            HideScene();
        }
    }

    void OnDestroy()
    {
        instance = null;
    }

    public void ShowGameScene(Model.Stage stage)
    {
        UnityModule.Singleton<Manager.Game>.Instance.Stage = stage;

        // The static OnEnd callback is assigned before Show, so it is in place when the loading
        // manager invokes it to start the stage.
        JalsaTia.Common.Loading.Manager.OnEnd = delegate
        {
            UnityModule.Singleton<Manager.Game>.Instance.ShowStage();
        };

        new JalsaTia.Common.Loading.Manager().Show("Gummi", "Gummi_Game", new string[]{"Gummi_Package_Stage", "Gummi_Package"});
    }

    public void HideScene()
    {
        CanvasManager.Hide();
    }

    public void UnloadScene()
    {
        // The package canvas is shown before this scene is unloaded.
        Assembly.Package.Root.Instance.ShowPackageScene();

        UnityModule.ProjectManagement.Manager.Instance.GetProjectLoader("Gummi").UnloadScene("Gummi_Package_Stage");
    }
}
}
