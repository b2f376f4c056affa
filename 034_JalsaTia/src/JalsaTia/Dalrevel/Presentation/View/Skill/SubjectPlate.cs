/*
 * When the screen starts, this object stays active only while the skill presenter's current point
 * is below MaxPoint. SubjectPlate1111 applies the opposite test.
 */
using UnityEngine;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Dalrevel.Application;
using JalsaTia.Dalrevel.Presentation.Presenter;
using JalsaTia.Dalrevel.Presentation.Presenter.Component;
using CAFU.Core.Presentation.View;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace JalsaTia.Dalrevel.Presentation.View.Skill
{
    public class SubjectPlate : UIBehaviour, IButtonView
    {
        // UIBehaviourのMonoBehaviourメッセージは必要に応じてoverrideしてください。
        protected override void Start()
        {
            gameObject.SetActive(this.GetPresenter<ISkillRankPresenter>().GetCurrentPoint() < Constants.MaxPoint);
        }
    }
}
