/*
 * Moves a cloud along x in step with the mash-button gauge. Start records the current anchored
 * position and picks a random end point up to range units to the right, at the same height. Each
 * gauge rate is then mapped onto the line between those two points.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Renbevia.Presentation.Presenter;
using UnityEngine;
using UniRx;

namespace JalsaTia.Renbevia.Presentation.View.TransmissionGas
{
    public class Cloud : MonoBehaviour, IView
    {
        private Vector2 startPosition;
        private Vector2 endPosition;

        [SerializeField]
        [Range(0, 2000)]
        private float range;
        private float Range => range;

        private RectTransform rectTransform;

        private void Awake()
        {
            rectTransform = GetComponent<RectTransform>();
        }

        private void Start()
        {
            startPosition = rectTransform.anchoredPosition;
            // This must come after the line above, because the random end point is built from
            // startPosition.
            endPosition = GetRandomEndPosition();

            this.GetPresenter<IMashButtonPresenter>()
                .OnChangeGaugeAsObservable()
                .Subscribe(
                    model => { rectTransform.anchoredPosition = CalcPosition(model.CalcGaugeRate()); }
                ).AddTo(this);
        }

        private Vector2 CalcPosition(float rate)
        {
            // For example, with start (100, 50) and a picked end x of 300, a gauge rate of 0.25
            // puts the cloud at (150, 50).
            return startPosition + (endPosition - startPosition) * rate;
        }

        private Vector2 GetRandomEndPosition()
        {
            return new Vector2(Random.Range(startPosition.x, startPosition.x + range), startPosition.y);
        }
    }
}
