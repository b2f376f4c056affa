/*
 * Debug-only label for the presenter's current point. Each value from the point observable is
 * written as text into the Text component on this object until the object is destroyed. Outside
 * debug builds the label destroys itself before subscribing.
 */
using JalsaTia.Common.Button.Presentation.View;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using CAFU.Point.Presentation.Presenter;


namespace JalsaTia.Dalrevel.Presentation.View.Menu
{
    /// <summary>
    /// [component] DebugCurrentPointLabel
    /// <summary>
    public class DebugCurrentPointLabel : UIBehaviour,CAFU.Core.Presentation.View.IView
    {
        protected override void Start()
        {
            base.Start();

            Initialize();
        }

        void Initialize ()
        {
            #region Runtime Only
            if (!Debug.isDebugBuild)
            {
                Destroy(this.gameObject);
                return;
            }
            #endregion

            Activate();
        }


        #region MVP Activate
        void Activate ()
        {
            this.GetPresenter().GetPointAsObservable()
            .Subscribe (currentPoint => {
                // Text is looked up on every update, so this object must carry a Text component.
                GetComponent<Text>().text = currentPoint.ToString();
            } )
            .AddTo(this);
        }
        #endregion

    }
}
