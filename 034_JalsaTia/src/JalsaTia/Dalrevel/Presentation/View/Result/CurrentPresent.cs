/*
 * When the screen starts, the Present prefab of the next rank model is placed as a child of this
 * object. No MaxPoint check is made here.
 */
using UnityEngine;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Dalrevel.Presentation.Presenter;
using UnityEngine.EventSystems;
using UniRx;

namespace JalsaTia.Dalrevel.Presentation.View.Result
{
    public class CurrentPresent : UIBehaviour, IButtonView
    {
        // UIBehaviourのMonoBehaviourメッセージは必要に応じてoverrideしてください。
        protected override void Start()
        {
            // RankModelから次のRankに対応したPrefabをInstantiate
            Instantiate(this.GetPresenter().GetNextRankModel().Present, this.transform);
        }
    }
}
