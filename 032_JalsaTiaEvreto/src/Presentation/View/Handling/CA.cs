/*
 * Plays an Animator state whenever the presenter's handling result changes. Both correct results
 * play "Correct", while CorrectReturn shares the "Incorrect" state with Incorrect.
 */
using AccessorUtility;
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Evreto.Application.Enumerate;
using JalsaTia.Evreto.Presentation.Presenter;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace JalsaTia.Evreto.Presentation.View.Handling
{
    public class CA : UIBehaviour, IButtonView, IAnimatorAccessor
    {
        protected override void Start()
        {
            this.GetPresenter()
                .OnChangeHandlingResultTypeAsObservable()
                .Subscribe(handlingResultType =>
                {
                    // Any other enum value leaves the animator as it is.
                    switch (handlingResultType)
                    {
                        case HandlingResultType.CorrectUpper:
                        case HandlingResultType.CorrectLower:
                            this.Animator().Play("Correct");
                            break;
                        case HandlingResultType.CorrectReturn:
                        case HandlingResultType.Incorrect:
                            this.Animator().Play("Incorrect");
                            break;
                    }
                })
                .AddTo(this);
        }
    }
}
