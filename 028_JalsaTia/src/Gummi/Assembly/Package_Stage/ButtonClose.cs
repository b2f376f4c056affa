/*
 * Close button of the stage scene. Pressing it disables input, logs a cancel tap with the selected
 * package id and plays the Pump trigger. OnEndPump then calls the stage Root's HideScene, which
 * plays the canvas Hide animation that ends in unloading the scene.
 */
using System;
using AccessorUtility;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityModule;
using UniRx;
using UniRx.Triggers;
using JalsaTia.Gummi.Library;

namespace JalsaTia.Gummi.Assembly.Package_Stage{
public class ButtonClose : UIBehaviour
{

    private Animator animator;
    /// <summary>
    /// The Animator is looked up on first use and cached.
    /// </summary>
    public Animator Animator
    { get
        {
            if (animator == null)
            {
                animator = gameObject.GetComponent<Animator>();
            }
            return animator;
        }    
    }

    private const string ANIMATOR_TRIGGER_NAME_PUMP = "Pump";
    
    protected override void Start()
    {
        base.Start();

        this.RegisterEventActivationHandler(true);
        this.OnPointerDownAsObservable().Subscribe(OnPointerDown);
    }

    private void Update()
    {
        
    }

    private void Pump()
    {
        Animator.SetTrigger(ANIMATOR_TRIGGER_NAME_PUMP);
    }

    public void OnPointerDown (PointerEventData eventData)
    {
        // Input stays disabled while the scene hides, so no other button reacts during the close.
        Singleton<EventActivator>.Instance.Deactivate();

        FirebaseAnalytics.LogEventTap("gummi", "stage", "cancel", 
            new FirebaseAnalytics.Parameter("package_id", JalsaTia.Gummi.Model.Manager.Instance.SelectedPackage.Id));

        Pump();
    }

    public void OnEndPump()
    {
        Root.Instance.HideScene();
    }
}
}
