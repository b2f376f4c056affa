/*
 * Debug-only label for the presenter's total point. Each value from the total-point observable is
 * written as text into this object's Text component until the object is destroyed. Outside debug
 * builds the label destroys itself before subscribing.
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
    /// [component] DebugTotalPointLabel
    /// <summary>
    public class DebugTotalPointLabel : UIBehaviour,CAFU.Core.Presentation.View.IView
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
            this.GetPresenter().GetTotalPointAsObservable()
            .Subscribe (totalPoint => {
                // Text is fetched on each emission, so this object must carry a Text component.
                GetComponent<Text>().text = totalPoint.ToString();
            } )
            .AddTo(this);
        }
        #endregion

    }
}
