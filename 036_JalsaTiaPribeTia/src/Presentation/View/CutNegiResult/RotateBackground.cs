/*
 * Spins the attached Image around its z axis at 36 degrees per second, stepping each frame by
 * Time.deltaTime, for as long as the object lives.
 */
using CAFU.Core.Presentation.View;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace JalsaTia.PribeTia.Presentation.View.CutNegiResult
{
    /// <summary>
    /// 背景の回転エフェクトビュー
    /// </summary>
    [RequireComponent(typeof(Image))]
    public class RotateBackground : UIBehaviour, IView
    {
        protected override void Start()
        {
            base.Start();

            float rps = 36.0f;
            Image bg = GetComponent<Image>();
            // Each frame adds deltaTime × 36 to the current z angle: at 72 fps, about 0.5 degrees
            // per frame.
            this.UpdateAsObservable()
                .Select(x => Time.deltaTime)
                .Select(x => x * rps)
                .Select(x => new Vector3(0, 0, bg.rectTransform.eulerAngles.z + x))
                .Subscribe(x => bg.rectTransform.eulerAngles = x)
                .AddTo(gameObject);
        }
    }
}
