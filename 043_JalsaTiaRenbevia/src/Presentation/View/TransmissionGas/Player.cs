/*
 * Moves the player marker in a straight line from startPosition toward endPositon as the gauge
 * rate changes.
 */
namespace JalsaTia.Renbevia.Presentation.View.TransmissionGas
{
    using CAFU.Core.Presentation.View;
    using JalsaTia.Renbevia.Presentation.Presenter;
    using UniRx;
    using UnityEngine;

    public class Player : MonoBehaviour, IView
    {
        [SerializeField] private Vector2 startPosition;
        [SerializeField] private Vector2 endPositon;

        private Vector2 StartPosition => startPosition;
        private Vector2 EndPositon => endPositon;

        private RectTransform rectTransform;

        void Awake()
        {
            this.rectTransform = this.GetComponent<RectTransform>();

        }

        /// <summary>
        /// The position is set only when the gauge changes, so before the first change the
        /// RectTransform keeps its scene position.
        /// </summary>
        private void Start()
        {
            this.GetPresenter().OnChangeGaugeAsObservable()
                .Subscribe(model =>
                {
                    this.rectTransform.anchoredPosition = CalcPosition(model.CalcGaugeRate());
                })
                .AddTo(this);
        }

        /// <summary>
        /// Linear interpolation: with start (0,0), end (200,100) and rate 0.5 the result is
        /// (100,50); the rate is not clamped here.
        /// </summary>
        private Vector2 CalcPosition(float rate)
        {
            return startPosition + (EndPositon - StartPosition) * rate;
        }
    }
}
