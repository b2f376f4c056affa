/*
 * Fires the "Kill" trigger on the lamp animator whose array slot matches each point value that the
 * point presenter emits.
 */
using System.Linq;
using CAFU.Core.Presentation.View;
using CAFU.Point.Presentation.Presenter;
using UniRx;
using UnityEngine;

namespace JalsaTia.Soltadex.Presentation.Presenter.View.Intestine
{
    public class PointLampRenderer : MonoBehaviour, IView
    {
        // NOTE: デザイナーからはプレ子ポイントの尻尾のライン数少ないほうから順に配列に入ってくる
        public Animator[] PointLampAnims;

        void Start()
        {
            this.GetPresenter<IPointPresenter>().GetPointAsObservable()
                .Subscribe(AnimatePoint)
                .AddTo(this);
        }

        private void AnimatePoint(int point)
        {
            // Points count from 1 and lamps from 0, so point 3 maps to index 2. Point 0 or a value
            // past the array gives null from ElementAtOrDefault, so no lamp plays.
            var ring = point - 1;
            var anim = PointLampAnims.ElementAtOrDefault(ring);
            if (anim == null)
            {
                return;
            }

            anim.SetTrigger("Kill");
        }
    }
}
