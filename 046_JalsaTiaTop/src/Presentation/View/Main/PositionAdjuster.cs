/*
 * One-shot layout correction. On start, if the parent CanvasScaler matches fully by height, the
 * RectTransform's anchored position is replaced with the serialized adjustPosition. In either
 * case, the component then removes itself.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityModule;
using UniRx;
using CAFU.Core.Presentation.View;
using JalsaTia.Top.Presentation.View.Main;

namespace JalsaTia.Top.Presentation.View.Main
{
    public class PositionAdjuster : ObservableLifecycleMonoBehaviour, IView
    {
        [SerializeField]
        Vector2 adjustPosition = Vector2.zero;
        Vector2 AdjustPosition => adjustPosition;

        protected override void OnStart()
        {
            base.OnStart();

            Adjust();
            // Removes only this component, so the adjustment runs once and the GameObject stays.
            Destroy(this);
        }

        void Adjust()
        {
            var canvasScale = GetComponentInParent<CanvasScaler>();
            var rectTransform = GetComponent<RectTransform>();

            // Approximately avoids exact float comparison; a match value such as 0.5 leaves the
            // position untouched.
            if (Mathf.Approximately(canvasScale.matchWidthOrHeight, 1.0f))
            {
                rectTransform.anchoredPosition = AdjustPosition;
            }
        }
    }
}
