/*
 * Fires the attached Animator's Show trigger each time the presenter reports a finished landing;
 * the emitted score is ignored.
 */
using System;
using CAFU.Core.Presentation.View;
using UniRx;
using UnityEngine;

namespace JalsaTia.Torvivan.Presentation.View.JumpCircle
{
    [RequireComponent(typeof(Animator))]
    public class EffectCircle
        : MonoBehaviour, IView
    {
        private void Start()
        {
            this.GetPresenter().OnFinishLandProcessAsObservable().Subscribe(score =>
            {
                GetComponent<Animator>().SetTrigger("Show");
            }).AddTo(this);
        }
    }
}
