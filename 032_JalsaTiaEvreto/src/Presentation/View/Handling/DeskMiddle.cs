/*
 * Turns on the Canvas's overrideSorting only while the result is CorrectLower, and off for every
 * other result, so this desk layer uses its own sorting order in that case alone.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Evreto.Application.Enumerate;
using JalsaTia.Evreto.Presentation.Presenter;
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace JalsaTia.Evreto.Presentation.View.Handling
{
    public class DeskMiddle : UIBehaviour, IView
    {
        protected override void Start()
        {
            this.GetPresenter()
                .OnChangeHandlingResultTypeAsObservable()
                .Subscribe(type => this.GetComponent<Canvas>().overrideSorting = type == HandlingResultType.CorrectLower)
                .AddTo(this);
        }
    }
}
