/*
 * Plays the Show animation when the download scene starts, plays Hide once the download manager
 * signals completion, and unloads the download scene when the hide animation ends.
 */
using System;
using UnityEngine;
using UniRx;
using AccessorUtility;
using UnityEngine.EventSystems;

namespace JalsaTia.Common.View.Download
{
public class Container : MonoBehaviour, IAnimatorAccessor
{
    const string ANIMATOR_TRIGGER_NAME_SHOW = "Show";
    const string ANIMATOR_TRIGGER_NAME_HIDE = "Hide";

    void Start()
    {
        this.Show();

        // Subscribed in Start, after Run has already replaced the finish subject, so this receives
        // the current run's signal.
        Common.Manager.Download.Instance.OnDownloadFinished().Subscribe(_ =>
        {
            this.Hide();
        });
    }

    void Show()
    {
        this.Animator().SetTrigger(ANIMATOR_TRIGGER_NAME_SHOW);
    }

    public void Hide()
    {
        this.Animator().SetTrigger(ANIMATOR_TRIGGER_NAME_HIDE);
    }

    /// <summary>
    /// 非表示のアニメーション終了時
    /// </summary>
    public void OnEndHide()
    {
        Common.Manager.Download.Instance.UnloadScene();
    }
}
}
