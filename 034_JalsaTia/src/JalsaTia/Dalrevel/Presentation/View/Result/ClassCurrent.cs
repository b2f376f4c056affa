/*
 * When the result screen starts, a copy of the current rank's Signboard prefab is placed as a
 * child of this object. The prefab comes from the result presenter's rank model.
 */
using UnityEngine;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Dalrevel.Presentation.Presenter;
using UnityEngine.EventSystems;

namespace JalsaTia.Dalrevel.Presentation.View.Result
{
    public class ClassCurrent : UIBehaviour, IButtonView
    {
        // UIBehaviourのMonoBehaviourメッセージは必要に応じてoverrideしてください。
        protected override void Start()
        {
            // RankModelから現在のRankに対応したPrefabをInstantiate
            Instantiate(this.GetPresenter().GetCurrentRankModel().Signboard, this.transform);
        }
    }
}
