/*
 * Lets the user drag the disinfection sheet and turns each drag step into a growing disinfection
 * total that drives the bacteria animations. Pointer positions are converted into the parent's
 * local space, and the sheet follows the pointer while keeping the grab offset. Three thresholds
 * each fire their animation once, and a rubbing sound plays at most about once a second while
 * dragging. All input is ignored while the presenter's CanDragSheet is false.
 */
using System;
using JalsaTia.Soltadex.Presentation.Presenter;
using JalsaTia.Soltadex.Util;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using CAFU.Core.Presentation.View;

namespace Jalsatia.Soltadex.Presentation.View.Injection
{
    [RequireComponent(typeof(UnityEngine.UI.Image))]
    public class Sheet : UIBehaviour
        , IView
    {
        [SerializeField]
        private AudioSource audioSourceRubbing;

        /// <summary>
        /// シートの相対座標をスクリーン画面の座標で取得するときに使う親オブジェクト
        /// </summary>
        public RectTransform ParentTransform;

        private RectTransform rectTransform;
        /// <summary>
        /// Pointer position minus sheet position at drag start, in parent local space. Drag
        /// subtracts it so that the sheet keeps its grab point instead of jumping under the
        /// pointer.
        /// </summary>
        private Vector2 startPositionOffset = Vector2.zero;

        /// <summary>
        /// Running total of drag amounts in parent local units. It is only ever increased.
        /// </summary>
        private ReactiveProperty<double> _disinfectedValue = new ReactiveProperty<double>();
        /// <summary>
        /// Thresholds in the same units. For example, steps that add 100 each pass the first
        /// threshold after 50 steps, the second after 150 and the third after 250.
        /// </summary>
        private double _threshold1 = 5000.0f;
        private double _threshold2 = 15000.0f;
        private double _threshold3 = 25000.0f;

        protected override void Start()
        {
            base.Start();
            rectTransform = GetComponent<RectTransform>();

            var presenter = this.GetPresenter<InjectionPresenter>();

            // z is set to 0 before the sheet's local position is subtracted, so the stored offset
            // is two-dimensional.
            this.OnBeginDragAsObservable()
                .Where(_ => presenter.CanDragSheet)
                .Select(data => ParentTransform.GetLocalPositionByScreenPointOnScreenSpaceCamera(Camera.main, data.position))
                .Select(it => new Vector3(it.x, it.y, 0))
                .Subscribe(it => {
                    startPositionOffset = (Vector2)(it - rectTransform.localPosition);
                })
                .AddTo(this);

            this.OnDragAsObservable()
                .Where(_ => presenter.CanDragSheet)
                .Subscribe(it => {
                    Drag(it);
                })
                .AddTo(this);

            // A second drag subscription, kept apart from movement: ThrottleFirst passes one drag
            // event and drops the rest for 1000 ms.
            this.OnDragAsObservable()
                .Where(_ => presenter.CanDragSheet)
                .ThrottleFirst(TimeSpan.FromMilliseconds(1000))
                .Subscribe(_ => {
                    PlaySE();
                })
                .AddTo(this);

            // Each threshold stream plays its animation once, when the total first reaches that
            // threshold. A single large step that crosses several thresholds triggers each of
            // them.
            _disinfectedValue
                .Where(v => v >= _threshold1)
                .Take(1)
                .Subscribe(_ =>
                {
                    presenter.PlayBacteriaAnimation("Transparent1", "transparent_1");
                })
                .AddTo(this);

            _disinfectedValue
                .Where(v => v >= _threshold2)
                .Take(1)
                .Subscribe(_ =>
                {
                    presenter.PlayBacteriaAnimation("Transparent2", "transparent_2");
                })
                .AddTo(this);
            _disinfectedValue
                .Where(v => v >= _threshold3)
                .Take(1)
                .Subscribe(_ =>
                {
                    presenter.PlayBacteriaAnimation("Disinfect", "disinfect");
                })
                .AddTo(this);
        }

        /// <summary>
        /// The added amount is the distance from the sheet's old position to the pointer, which
        /// equals the pointer movement plus the grab offset. For example, an offset of (30, 40)
        /// with no pointer movement still adds 50. The sheet is then placed at the pointer minus
        /// the offset.
        /// </summary>
        private void Drag(PointerEventData data)
        {
            var pos = ParentTransform.GetLocalPositionByScreenPointOnScreenSpaceCamera(Camera.main, data.position);
            var delta = (Vector2)rectTransform.localPosition - pos;
            _disinfectedValue.Value += delta.magnitude;
            rectTransform.localPosition = (Vector2)pos - startPositionOffset;
        }

        private void PlaySE()
        {
            audioSourceRubbing.Play();
        }
    }
}
