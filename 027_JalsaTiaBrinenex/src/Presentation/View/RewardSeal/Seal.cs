/*
 * Picks the next scene when the seal animation finishes. A play count that is a multiple of 5,
 * such as 10, loads the trophy scene. Any other count loads the finish advertise scene.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Advertise.Presentation.Presenter;
using UnityEngine.EventSystems;

namespace JalsaTia.Brinenex.Presentation.View.RewardSeal
{
    public class Seal : UIBehaviour, JalsaTia.Common.Button.Presentation.View.IButtonView
    {
        protected override void Start()
        {
        }
    
        public void AnimationFinish()
        {
            if (this.GetPresenter().GetPlayCount() % 5 == 0)
            {
                this.GetPresenter().LoadRewardTrophyScene();
            }
            else
            {
                this.GetPresenter().LoadFinishAdvertiseScene();
            }
        }
    }
}
