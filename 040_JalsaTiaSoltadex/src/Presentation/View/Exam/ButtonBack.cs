/*
 * Destroys the back button's GameObject when the exam presenter reports that the exam has
 * finished. AddTo ends the subscription when this component goes away.
 */
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Soltadex.Presentation.Presenter;
using UnityEngine.EventSystems;
using CAFU.Core.Presentation.View;
using UniRx;

namespace JalsaTia.Soltadex.Presentation.View.Exam
{
    public class ButtonBack : UIBehaviour
        , IButtonView
    {
        protected override void Start()
        {
            base.Start();

            this.GetPresenter<ExamPresenter>().OnFinishAsObservable
                .Subscribe(_ =>
                {
                    Destroy(gameObject);
                })
                .AddTo(this);
        }
    }
}
