/*
 * Starts the PutCreamOn timeline on the first pointer-down over this view. Take(1) makes later
 * presses do nothing. When that timeline stops, Arm becomes draggable.
 */
using CAFU.Timeline.Presentation.Presenter;
using UniRx;
using UniRx.Triggers;
using UnityEngine.EventSystems;
using ViewExtension = JalsaTia.Torvivan.Presentation.View.Sunscreen.ViewExtension;

namespace JalsaTia.Torvivan.Presentation.View.Sunscreen
{
    public class PutCreamGuide : UIBehaviour, Common.Button.Presentation.View.IButtonView
    {
        //----------------------------
        // MonoBehaviour methods
        //----------------------------
        protected override void Start() {
            base.Start();
            this.OnPointerDownAsObservable().Take(1).Subscribe(_ =>
            {
                this.GetPresenter().GetPlayableDirector(Domain.Enumerates.TimelineName.Sunscreen.PutCreamOn).Play();
            }).AddTo(this);
        }
    }
}
