using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Norterel.Application;
using JalsaTia.Norterel.Presentation.Presenter;
using System;
using System.Linq;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;

namespace JalsaTia.Norterel.Presentation.View.Common
{
    public class GameSelectionHandler : UIBehaviour, IButtonView, IView
    {
        [SerializeField]
        private WorkType WorkType;

        /// <summary>
        /// Start is called on the frame when a script is enabled just before 
        /// any of the Update methods is called the first time.
        /// </summary>
        protected override void Start()
        {
            // A press counts only once it completes as a tap; each tap sets the work type again.
            this.OnPointerDownAsObservable()
                .SelectMany(_ => this.TapAsObservable().First())
                .Subscribe(_ => this.GetPresenter<IGameSelectionPresenter>().SetWorkType(this.WorkType))
                .AddTo(this);
        }
    }
}
