/*
 * Spins the background Image around the z axis at 36 degrees per second, one full turn every 10 s.
 * Each frame adds deltaTime times 36, which is about 0.6 degrees at 60 frames per second.
 */
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace JalsaTia.PribeTia.Presentation.View.UdonResult
{
    public class RotateBackground : UIBehaviour, CAFU.Core.Presentation.View.IView
    {
        [SerializeField]
        private Image backgraound;

        protected override void Start()
        {
            //回転速度（度/秒）
            var rps = 36f;
            Observable.EveryUpdate()
                .Select(x => Time.deltaTime)
                .Select(x => x * rps)
                .Select(x => new Vector3(0, 0, this.backgraound.rectTransform.eulerAngles.z + x))
                .Subscribe(x => this.backgraound.rectTransform.eulerAngles = x)
                .AddTo(gameObject);
        }
    }
}
