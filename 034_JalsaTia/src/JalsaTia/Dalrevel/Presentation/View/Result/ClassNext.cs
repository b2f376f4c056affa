/*
 * When the screen starts, the next rank's Signboard prefab is placed under this object. If the
 * current point has reached MaxPoint, the object is hidden instead.
 */
using UnityEngine;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Dalrevel.Application;
using JalsaTia.Dalrevel.Presentation.Presenter;
using UnityEngine.EventSystems;

namespace JalsaTia.Dalrevel.Presentation.View.Result
{
    public class ClassNext : UIBehaviour, IButtonView
    {
        // UIBehaviourのMonoBehaviourメッセージは必要に応じてoverrideしてください。
        protected override void Start()
        {

            // At or above MaxPoint the object is deactivated. The return then skips the request to
            // the presenter for a next rank model.
            if(this.GetPresenter().GetCurrentPoint() >= Constants.MaxPoint){
                gameObject.SetActive(false);
                return;
            }

            // RankModelから次のRankに対応したPrefabをInstantiate
            Instantiate(this.GetPresenter().GetNextRankModel().Signboard, this.transform);
        }
    }
}
