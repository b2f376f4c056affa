/*
 * On Start, clones the current rank's Signboard prefab under this transform and passes the clone's
 * Animator to the presenter as the current class.
 */
using JalsaTia.Dalrevel.Presentation.Presenter;
using UnityEngine;
using UnityEngine.EventSystems;
using Object = UnityEngine.Object;

namespace JalsaTia.Dalrevel.Presentation.View.Title
{
    public class ClassCurrent : UIBehaviour, JalsaTia.Common.Button.Presentation.View.IButtonView
    {
        // 初期化処理は以下で記述
        // Startメソッドは継承の都合上override不可
        // 派生先クラスを作ったら呼び出し順管理表に追記
        protected override void Start()
        {
            var model = Object.Instantiate(
                this.GetPresenter().GetCurrentRankModel().Signboard,
                transform);
            // GetComponent returns null if the cloned root has no Animator, and in that case
            // SetCurrentClass receives null.
            this.GetPresenter().SetCurrentClass(model.GetComponent<Animator>());
        }
    }
}
