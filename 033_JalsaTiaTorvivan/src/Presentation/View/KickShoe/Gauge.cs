/*
 * Resizes a gauge bar to match the current kick power. The bar's starting height is taken as the
 * full-power height. Whenever the power value changes, the height is set to that maximum times the
 * presenter's power rate.
 */
using CAFU.Core.Presentation.View;
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityModule;

namespace JalsaTia.Torvivan.Presentation.View.KickShoe
{
    public class Gauge : UIBehaviour, IView
    {
        [SerializeField] private RectTransform _gaugeTransform = default;
        private float _maxHeight;

        protected override void Start()
        {
            // Captured before anything resizes the bar, so the editor-set height serves as 100%.
            _maxHeight = _gaugeTransform.rect.height;

            base.Start();

            this.ObserveEveryValueChanged(_ => this.GetPresenter().GetPower())
                .Subscribe(_ => this.SyncHeight())
                .AddTo(this);
        }

        private void SyncHeight()
        {
            float rate = this.GetPresenter().GetPowerRate();
            // For example, a 400-unit bar at rate 0.25 becomes 100 units tall; the width is kept
            // as is.
            float newHeight = _maxHeight * rate;
            _gaugeTransform.sizeDelta = new Vector2(_gaugeTransform.rect.width, newHeight);
        }
    }
}
