/*
 * On the skill screen, the next rank's Signboard is placed under this object. At or above MaxPoint
 * the object is hidden instead.
 */
using UnityEngine;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Dalrevel.Application;
using JalsaTia.Dalrevel.Presentation.Presenter.Component;
using UnityEngine.EventSystems;
using CAFU.Core.Presentation.View;

namespace JalsaTia.Dalrevel.Presentation.View.Skill
{
    public class ClassNext : UIBehaviour, IButtonView
    {
        protected override void Start()
        {
            var skillRankPresenter = this.GetPresenter<ISkillRankPresenter>();
            // The return after deactivation means GetNextRankModel is asked for only while the
            // point is below MaxPoint.
            if(skillRankPresenter.GetCurrentPoint() >= Constants.MaxPoint)
            {
                this.gameObject.SetActive(false);
                return;
            }

            // ISkillRankModelから次のRankに対応したSignboardをInstantiate
            Instantiate(skillRankPresenter.GetNextRankModel().Signboard, this.transform);
        }
    }
}
