/*
 * On the skill screen, the current rank's Signboard is placed under this object. At or above
 * MaxPoint the object is hidden instead.
 */
using UnityEngine;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Dalrevel.Application;
using JalsaTia.Dalrevel.Presentation.Presenter.Component;
using UnityEngine.EventSystems;
using CAFU.Core.Presentation.View;

namespace JalsaTia.Dalrevel.Presentation.View.Skill
{
    public class ClassCurrent : UIBehaviour, IButtonView
    {
        protected override void Start()
        {
            // The rank queries go through the generic GetPresenter typed as ISkillRankPresenter,
            // not through this folder's ViewExtension.
            var skillRankPresenter = this.GetPresenter<ISkillRankPresenter>();
            if(skillRankPresenter.GetCurrentPoint() >= Constants.MaxPoint)
            {
                this.gameObject.SetActive(false);
                return;
            }

            // ISkillRankModelから現在のRankに対応したSignboardをInstantiate
            Instantiate(skillRankPresenter.GetCurrentRankModel().Signboard, this.transform);
        }
    }
}
