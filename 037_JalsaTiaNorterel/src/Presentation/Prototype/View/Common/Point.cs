/*
 * Shows the current point total. On Start it subscribes to the point presenter's stream, and each
 * value that arrives rewrites the Text through Format. The subscription lasts as long as this
 * component.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UniRx;
using CAFU.Core.Presentation.View;
using CAFU.Domain.Repository;
using CAFU.Point.Presentation.Presenter;
using CAFU.Point.Domain.Repository;
using JalsaTia.Norterel.Presentation.Prototype.Presenter.SoybeanScreening;

namespace JalsaTia.Norterel.Presentation.Prototype.View.Common
{
    /// <summary>
    /// ポイント
    /// </summary>
    public class Point : UIBehaviour, IView
    {
        public Text Text;
        /// <summary>
        /// Composite format string in which {0} receives the integer point, so a value of 12
        /// renders as "12 個".
        /// </summary>
        public string Format = "{0} 個";

        protected override void Start()
        {
            this.GetPresenter<IPointPresenter>().GetPointAsObservable()
                .Subscribe(Render)
                .AddTo(this);
        }

        private void Render(int point)
        {
            Text.text = string.Format(Format, point);
        }
    }
}
