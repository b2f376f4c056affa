/*
 * Slides the track's RectTransform between startPosition and endPosition in proportion to the
 * gauge rate, using the same mapping as Player.
 */
namespace JalsaTia.Renbevia.Presentation.View.TransmissionGas
{
    using CAFU.Core.Presentation.View;
    using JalsaTia.Renbevia.Presentation.Presenter;
    using UniRx;
    using UnityEngine;

    public class Track : MonoBehaviour, IView
    {
        [SerializeField] private Vector2 startPosition;
        [SerializeField] private Vector2 endPosition;

        private Vector2 StartPosition         => startPosition;
        private Vector2 EndPosition           => endPosition;
        private RectTransform RectTransform;  

        /// <summary>
        /// Cached in Awake so the gauge subscription has it from its first call.
        /// </summary>
        void Awake()
        {
            RectTransform = GetComponent<RectTransform>();
        }

        private void Start()
        {
            this.GetPresenter().OnChangeGaugeAsObservable()
                .Subscribe(model => {
                    RectTransform.anchoredPosition = CalcPosition(model.CalcGaugeRate());
                })
                .AddTo(this);
        }

        /// <summary>
        /// Example: rate 0.25 from (0,0) to (400,0) gives (100,0); rates outside 0 to 1 move past
        /// the endpoints.
        /// </summary>
        private Vector2 CalcPosition(float rate)
        {
            return startPosition + (EndPosition - StartPosition) * rate;
        }
    }
}
