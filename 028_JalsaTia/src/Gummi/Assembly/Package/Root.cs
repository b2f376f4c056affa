/*
 * Root of the package-selection scene, reachable through a static Instance that Awake sets and
 * OnDestroy clears. Escape opens a back-confirmation dialog unless one is already open or the
 * stage scene is loaded. Yes in that dialog loads the academy title; No and Close re-enable input.
 * ShowStageScene records the chosen pack, hides the package canvas and loads the stage scene
 * additively. ShowPackageScene reverses this when the stage scene closes. On Start, the running
 * app version is added once to a comma-separated list kept in PlayerPrefs.
 */
using UnityEngine;
using UnityModule;
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using JalsaTia.Gummi.Manager;
using JalsaTia.Gummi.Model;
using JalsaTia.Common.Dialog;
using JalsaTia.Common.Loading;
using UnityModule.ProjectManagement;
using JalsaTia.Gummi.Library;

namespace JalsaTia.Gummi.Assembly.Package {
public class Root : MonoBehaviour
{
    public static Root Instance {get; private set;}

    private const string CONFIRM_DIALOG_TITLE = "かくにん";
    private const string CONFIRM_DIALOG_MESSAGE = "ひとつまえにもどる？";

    /// <summary>
    /// Set true just before the dialog opens and cleared by the No and Close callbacks. Yes leaves
    /// it set because the scene changes away.
    /// </summary>
    public bool showingConfirmDialog {private get; set;}

    private const string PREFS_KEY_ACADEMY_TITLE_SOURCE = "AcademyTitleSource";
    private const string PREFS_KEY_DOWNLOADED_ASSET_BUNDLE_VERSIONS = "DownloadedAssetBundleVersions";

    private void Awake()
    {
        Instance = this;
        // Multi-touch is turned off so only one finger drives taps in this scene.
        Input.multiTouchEnabled = false;
    }

    void Start()
    {
        SaveDownloadedAssetBundleVersion();
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // コールバックが終了しないうち(画面が完全に消えないうち)に子供が戻るボタンをタップすると、子供においていかれてしまわないように
            if(showingConfirmDialog)
            {
                return;
            }

            // Collects every loaded scene, including additively loaded ones, because the stage
            // scene sits on top of this one rather than replacing it.
            List<string> activeSceneNameList = GetActiveSceneNames();

            // ステージシーンが表示されている間は何もしない
            if(activeSceneNameList.Exists(sceneName => sceneName.Equals("Gummi_Package_Stage")))
            {
                return;
            }

            // Set before the dialog is built, so repeated Escape presses return at the check
            // above.
            showingConfirmDialog = true;
            FirebaseAnalytics.LogEventBack("gummi", "package");
            ShowConfirmDialog();
        }
    }

    void OnDestroy()
    {
        Instance = null;
    }

    public void ShowConfirmDialog()
    {
        FirebaseAnalytics.LogEventShow("gummi", "dialog", "package_back");

        // Yes, No and Close each log their own tap. No and Close re-enable the EventActivator and
        // clear the flag so Escape works again.
        new JalsaTia.Common.Dialog.Manager
        {
            Title = CONFIRM_DIALOG_TITLE,
            Message = CONFIRM_DIALOG_MESSAGE,
            OnClickButtonYes = delegate
            {
                FirebaseAnalytics.LogEventTap("gummi", "dialog", "yes", "package_back");
                ShowTitleScene();
            },
            OnClickButtonNo = delegate
            {
                FirebaseAnalytics.LogEventTap("gummi", "dialog", "no", "package_back");
                Singleton<EventActivator>.Instance.Activate();
                showingConfirmDialog = false;
            },
            OnClickButtonClose = delegate
            {
                FirebaseAnalytics.LogEventTap("gummi", "dialog", "cancel", "package_back");
                Singleton<EventActivator>.Instance.Activate();
                showingConfirmDialog = false;
            }
        }.Show(JalsaTia.Common.Dialog.Type.TwoButtons);
    }

    public void ShowNewArrivals()
    {
        CanvasManager.Instance.ShowNewArrivals();
    }

    /// <summary>
    /// The package argument is a Pack. Passing false for shownPackages keeps the package canvas
    /// visible.
    /// </summary>
    public void ShowStageScene(Pack package, bool shownPackages = true)
    {
        JalsaTia.Gummi.Model.Manager.Instance.SelectedPackage = package;

        // Shown is set and the game saved only the first time a pack is opened. SkeltonPlate reads
        // Shown to choose its animation.
        if(!package.Shown)
        {
            package.Shown = true;
            JalsaTia.Gummi.Model.Manager.Instance.Game.Save();
        }

        if(shownPackages)
        {
            CanvasManager.Instance.Hide();
        }

        // Loaded additively so this scene stays loaded. The stage Root later unloads it and calls
        // ShowPackageScene.
        UnityModule.ProjectManagement.Manager.Instance.GetProjectLoader("Gummi")
        .LoadScene("Gummi_Package_Stage", LoadSceneMode.Additive);
    }

    public void ShowPackageScene()
    {
        FirebaseAnalytics.LogEventShow("gummi", "package");

        // The model is re-initialized before the canvas is shown again after returning from the
        // stage scene.
        JalsaTia.Gummi.Model.Manager.Instance.Initialize();
        CanvasManager.Instance.Show();
    }

    private void ShowTitleScene()
    {
        // Records in PlayerPrefs that the title was reached from Gummi before the loading manager
        // is asked to show Academy_Title.
        PlayerPrefs.SetString(PREFS_KEY_ACADEMY_TITLE_SOURCE, "Gummi");
        new JalsaTia.Common.Loading.Manager().Show("Academy", "Academy_Title", new string[]{"Gummi_Package", "Common_Dialog_Legacy"});
    }

    private void SaveDownloadedAssetBundleVersion()
    {
        // A missing key yields an empty string and therefore an empty list.
        List<string> versionList = String2List(PlayerPrefs.GetString(PREFS_KEY_DOWNLOADED_ASSET_BUNDLE_VERSIONS, string.Empty));

        // A version already in the list causes an early return, so no duplicate is stored and
        // PlayerPrefs is not written.
        if (versionList.Exists(_version => _version == Application.version))
        {
            return;
        }

        versionList.Add(Application.version);
        PlayerPrefs.SetString(PREFS_KEY_DOWNLOADED_ASSET_BUNDLE_VERSIONS, List2String(versionList));
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Appends each entry plus a comma, then drops the final comma: [a, b] becomes "a,b," and then
    /// "a,b". An empty list returns an empty string.
    /// </summary>
    private string List2String(List<string> list)
    {
        string entryValue = string.Empty;

        foreach(var arg in list)
        {
            entryValue = entryValue + arg + ",";
        }

        if(0 < entryValue.Length)
        {
            entryValue = entryValue.Remove(entryValue.Length - 1);
        }

        return entryValue;
    }

    /// <summary>
    /// Null or empty input returns an empty list. Empty pieces are skipped, so "a,,b," becomes [a,
    /// b].
    /// </summary>
    private List<string> String2List (string value)
    {
        List<string> list = new List<string>();

        if ((value == null) || (value.Length == 0))
        {
            return list;
        }

        var args = value.Split(',');

        foreach (var arg in args)
        {
            if(arg.Length == 0)
            {
                continue;
            }

            list.Add(arg);
        }

        return list;
    }

    /// <summary>
    /// Walks SceneManager's loaded scenes from index 0 to sceneCount - 1, collecting their names.
    /// </summary>
    private List<string> GetActiveSceneNames()
    {
        List<string> list = new List<string>();

        for (int i = 0 ; i < SceneManager.sceneCount ; i++)
        {
            Scene _scene = SceneManager.GetSceneAt(i);
            list.Add(_scene.name);
        }

        return list;
    }
}
}
