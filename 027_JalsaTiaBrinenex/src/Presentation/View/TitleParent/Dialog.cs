/*
 * Plays the dialog Animator's 'Show' state when the presenter's dialog state becomes true and its
 * 'Hide' state when it becomes false. It then asks the presenter to show the dialog.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;

namespace JalsaTia.Brinenex.Presentation.View.TitleParent
{
    public class Dialog : UIBehaviour,
                          IView,
                          IButtonView
    {
#region Unity lifecycle methods
        protected override void Start()
        {
            this
                .GetPresenter()
                .OnChangeDialogStateAsObservable()
                .Where(x => x)
                .Subscribe(_ => this
                    .GetComponent<Animator>()
                    .Play("Show")
                )
                .AddTo(this);
            
            this
                .GetPresenter()
                .OnChangeDialogStateAsObservable()
                .Where(x => !x)
                .Subscribe(_ => this
                    .GetComponent<Animator>()
                    .Play("Hide")
                )
                .AddTo(this);
            
            // Called after both subscriptions exist, so a state change it emits reaches them and
            // plays Show.
            this
                .GetPresenter()
                .ShowDialogState();
        }
#endregion
    }
}
