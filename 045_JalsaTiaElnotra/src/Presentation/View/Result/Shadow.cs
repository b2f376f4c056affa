/*
 * Fades the attached Image in from fully transparent to fully opaque over 0.75 seconds with a
 * quartic ease-out, starting when the component starts.
 */
using CAFU.Core.Presentation.View;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace JalsaTia.Elnotra.Presentation.View.Result
{
    public class Shadow : MonoBehaviour, IView
    {
        private const float TWEEN_DURATION = 0.75f;

        private Image Image { get; set; }

        private void Start()
        {
            Image = GetComponent<Image>();

            Show();
        }

        private void Show()
        {
            ObservableTween.Tween(0f, 1f, TWEEN_DURATION, ObservableTween.EaseType.QuartOut, ObservableTween.LoopType.None)
                .Subscribe(alpha =>
                {
                    // Only alpha changes: the current RGB is read back on every tick, so any tint
                    // already on the Image is kept.
                    var color = Image.color;

                    Image.color = new Color(color.r, color.g, color.b, alpha);
                });
        }
    }
}
