/*
 * On the skill screen, the next rank's NextPresent prefab is placed under this object while the
 * point is below MaxPoint. Otherwise the object is deactivated.
 */
using UnityEngine;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Dalrevel.Application;
using JalsaTia.Dalrevel.Presentation.Presenter;
using JalsaTia.Dalrevel.Presentation.Presenter.Component;
using CAFU.Core.Presentation.View;
using UnityEngine.EventSystems;

namespace JalsaTia.Dalrevel.Presentation.View.Skill
{
    public class NextPresent : UIBehaviour, IButtonView
    {
        // UIBehaviourのMonoBehaviourメッセージは必要に応じてoverrideしてください。
        protected override void Start()
        {
            // ISkillRankModelから次のRankに対応したPrefabをInstantiate
            if(this.GetPresenter<ISkillRankPresenter>().GetCurrentPoint() < Constants.MaxPoint)
            {
                // This uses the model's NextPresent prefab, not the Present prefab that
                // CurrentPresent places.
                Instantiate(this.GetPresenter<ISkillRankPresenter>().GetNextRankModel().NextPresent, this.transform);
            }
            else
            {
                this.gameObject.SetActive(false);
            }
        }
    }
}
