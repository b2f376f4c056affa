/*
 * Forwards each pointer-down on this UI object to the ointment presenter's Squeeze. It registers
 * the event activation handler before subscribing.
 */
using System;
using JalsaTia.SolraRio.Domain.Enumerates;
using JalsaTia.SolraRio.Presentation.Presenter;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityModule;

namespace JalsaTia.SolraRio.Presentation.View.DispenseOintment
{
  public class TargetSet : UIBehaviour, CAFU.Core.Presentation.View.IView
  {
    protected override void Start()
    {
      base.Start();
      this.RegisterEventActivationHandler(true);
      this.StartObservingPointerDown();
    }

    private void StartObservingPointerDown()
    {
      this.OnPointerDownAsObservable ()
        .Subscribe (_ =>
        {
          // Nothing here checks state, so every press calls Squeeze.
          this.GetPresenter().Squeeze();
          return;
        }).AddTo (this);
    }
  }
}
