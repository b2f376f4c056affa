/*
 * Shows the current point count as a row of lamps, hiding lamps from the end of the array as the
 * value from the point presenter grows.
 */
using CAFU.Core.Presentation.View;
using CAFU.Point.Presentation.Presenter;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace JalsaTia.Soltadex.Presentation.Prototype.Presenter.View.Intestine
{
    public class PointLampRenderer : MonoBehaviour, IView
    {
        public Image[] PointLamps;

        private void Start()
        {
            this.GetPresenter<IPointPresenter>().GetPointAsObservable()
                .Subscribe(this.Render)
                .AddTo(this);
        }

        private void Render(int point)
        {
            for (int i = 0; i < this.PointLamps.Length; i++)
            {
                // With 5 lamps and point 2, lamps 0 to 2 stay on and lamps 3 and 4 go off; a point
                // of 5 or more hides every lamp.
                this.PointLamps[i].enabled = i < this.PointLamps.Length - point;
            }
        }
    }
}
