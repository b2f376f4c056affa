/*
 * Places the current rank's Present prefab under this object. When the point is at or above
 * MaxPoint, the new copy is then moved 70 units down.
 */
using UnityEngine;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Dalrevel.Application;
using JalsaTia.Dalrevel.Presentation.Presenter;
using JalsaTia.Dalrevel.Presentation.Presenter.Component;
using CAFU.Core.Presentation.View;
using UnityEngine.EventSystems;
using UniRx;

namespace JalsaTia.Dalrevel.Presentation.View.Skill
{
    public class CurrentPresent : UIBehaviour, IButtonView
    {
        // UIBehaviourのMonoBehaviourメッセージは必要に応じてoverrideしてください。
        protected override void Start()
        {
            // ISkillRankModelから現在のRankに対応したPrefabをInstantiate
            var CurPresent = Instantiate(this.GetPresenter<ISkillRankPresenter>().GetCurrentRankModel().Present, this.transform);
            // The check runs after Instantiate, so the prefab appears in both cases and only its
            // position differs.
            if(this.GetPresenter<ISkillRankPresenter>().GetCurrentPoint() >= Constants.MaxPoint)
            {
                var CurrentPresentRectTransform = CurPresent.GetComponent<RectTransform>();
                var anc = CurrentPresentRectTransform.anchoredPosition;
                // anchoredPosition is a Vector2 value, so it is changed on a local copy and
                // assigned back.
                anc.y -= 70.0f;
                CurrentPresentRectTransform.anchoredPosition = anc;   
            }
        }
    }
}
