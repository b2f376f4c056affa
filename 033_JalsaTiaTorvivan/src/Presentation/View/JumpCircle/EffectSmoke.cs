/*
 * Fires the Animator's Show trigger each time the presenter signals a landing, and drops the
 * subscription when this object is destroyed.
 */
using UnityEngine;
using UniRx;
using CAFU.Core.Presentation.View;

namespace JalsaTia.Torvivan.Presentation.View.JumpCircle
{
    [RequireComponent(typeof(Animator))]
    public class EffectSmoke : MonoBehaviour, IView
    {
        void Start()
        {
            this.GetPresenter()
                .OnLandAsObservable()
                .Subscribe((score) =>
                {
                    GetComponent<Animator>().SetTrigger("Show");
                }).AddTo(this);
        }

    }
}
