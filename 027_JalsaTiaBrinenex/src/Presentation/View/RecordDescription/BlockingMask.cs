/*
 * Closes the record description screen when the mask gets a pointer down, or when Escape is
 * pressed once its Image accepts raycasts. Both paths call the presenter's close handler.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UniRx;
using UniRx.Triggers;
using CAFU.Core.Presentation.View;
using JalsaTia.Brinenex.Presentation.Presenter;
using JalsaTia.Brinenex.Domain.Enumerates;
using JalsaTia.Brinenex.Data.Entity;

namespace JalsaTia.Brinenex.Presentation.View.RecordDescription
{
    public class BlockingMask : UIBehaviour, IView
    {
        protected override void Start()
        {
            base.Start();

            this.OnPointerDownAsObservable()
                .Subscribe(_ =>
                {
                    this.GetPresenter().OnClickButtonClose();
                });

            // Escape presses are skipped until the Image is a raycast target. First then passes a
            // single press, and AddTo ties this subscription to this object.
            this.OnKeyDownAsObservable(KeyCode.Escape)
                .SkipWhile(_ => GetComponent<Image>().raycastTarget == false)
                .First()
                .Subscribe(_ =>
                {
                    this.GetPresenter().OnClickButtonClose();
                })
                .AddTo(this);
        }
    }
}
