/*
 * Builds the overlay that sits over the car map. It takes the container's size during Prepare, and
 * Perform then creates a back button, a heart panel and a mission panel. DoCheck forwards to the
 * mission panel, so it needs Perform to have finished first.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using ZennoVik.Assemblies.Core;
using ZennoVik.Behaviours;
using ZennoVik.Tweens;
namespace Assemblies.Pavilion05.Map
{
    public class CarInnerPanel : ZennoVik.Assemblies.Core.Rect
    {

        #region Variables
        private OverlayMissionPanel missionPanel;
        private OverlayHeartPanel _heartPanel;
        public OverlayHeartPanel heartPanel { get { return _heartPanel; } }
        #endregion

        #region Methods
        public override void Prepare()
        {
            base.Prepare();
            onPrepareDelegateList.Add (() => 
            {
                // Matching the container size makes the panel cover the same area.
                size = Container.instance.size;
                return true;
            });
        }
        public override IEnumerator Perform()
        {
            yield return StartCoroutine (base.Perform ());
            // 右上の戻るボタン
            this.Instantiate<ButtonBack> ().parent = this;
            // Exposed through heartPanel, which Car.GetHeartPanel returns.
            _heartPanel = this.Instantiate<OverlayHeartPanel> ();
            missionPanel = this.Instantiate<OverlayMissionPanel> ();
        }
        public void DoCheck()
        {
            missionPanel.DoCheck();
        }
        #endregion
    }
}
