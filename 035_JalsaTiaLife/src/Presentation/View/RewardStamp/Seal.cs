/*
 * Stamp seal view. When AnimationFinish is called, it asks the reward stamp presenter to move to
 * the next scene. Start only runs the base setup.
 */
using JalsaTia.Common.Button.Presentation.View;
using UnityEngine;
using UnityEngine.EventSystems;
using ViewExtension = JalsaTia.Life.Presentation.View.RewardStamp.ViewExtension;

namespace JalsaTia.Life.Presentation.View.RewardStamp
{
    public class Seal : UIBehaviour, CAFU.Core.Presentation.View.IView, IButtonView
    {
        protected override void Start()
        {
            base.Start();
        }

        /// <summary>
        /// アニメーションのキーフレームで呼ばれる
        /// </summary>
        public void AnimationFinish()
        {
            this.GetPresenter().TransitionToNextScene();
        }
    }
}
