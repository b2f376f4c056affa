/*
 * Two view components for the download scene. Loading fires its Action animator trigger on every
 * pointer-down it receives. Root exposes the most recently awakened instance through a static
 * property.
 */
using System;
using UnityEngine.UI;
using UnityEngine;
using AccessorUtility;
using UniRx;
using UnityModule;
using UnityModule.ProjectManagement;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
using UniRx.Triggers;

namespace JalsaTia.Common.View.Download
{
public class Loading : UIBehaviour, IAnimatorAccessor
{
    const string ANIMATOR_TRIGGER_NAME_ACTION = "Action";

    protected override void Start()
    {
        base.Start();

        // Each pointer-down on this UI element fires the Action trigger again.
        this.OnPointerDownAsObservable().Subscribe(this.OnPointerDown);
    }

    void Update()
    {
    }

    void Action()
    {
        this.Animator().SetTrigger(ANIMATOR_TRIGGER_NAME_ACTION);
    }

    private void OnPointerDown(PointerEventData eventData)
    {
        this.Action();
    }
}

public class Root : MonoBehaviour
{
    public static Root Instance { get; private set; }

    void Awake()
    {
        // Set in Awake, so Instance points to the last Root that awoke.
        Instance = this;
    }

    void Start()
    {
    }

    void Update()
    {
    }

    public void GoToNextAction()
    {
    }
}
}
