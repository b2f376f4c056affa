/*
 * When the screen starts, this object stays active only when the skill presenter's current point
 * is at or above MaxPoint. This is the reverse of SubjectPlate's test.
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
    public class SubjectPlate1111 : UIBehaviour, IButtonView
    {
        // UIBehaviourのMonoBehaviourメッセージは必要に応じてoverrideしてください。
        protected override void Start()
        {
            gameObject.SetActive(this.GetPresenter<ISkillRankPresenter>().GetCurrentPoint() >= Constants.MaxPoint);
        }
    }
}
