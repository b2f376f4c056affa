/*
 * Hides the panel's lock icon once the presenter reports a current rank at or above the panel's
 * serialized Rank.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Dalrevel.Presentation.Presenter;
using Presentation.View.SkillList;
using UnityEngine;
using UnityEngine.EventSystems;
using UniRx;

namespace JalsaTia.Dalrevel.Presentation.View.SkillList
{
    public class SkillPanel : UIBehaviour, IView
    {
        [SerializeField]
        GameObject LockIcon;

        [SerializeField]
        int Rank;

        // 初期化処理は以下で記述
        // Startメソッドは継承の都合上override不可
        // 派生先クラスを作ったら呼び出し順管理表に追記
        protected override void Start()
        {
            // With Rank 3, emitted values 1 and 2 leave the icon visible, and 3 or higher hide it.
            // Nothing in this code shows the icon again.
            this.GetPresenter().CurrentRankAsObservable
                .Where(x => x >= Rank)
                .Subscribe(_ => LockIcon.SetActive(false))
                .AddTo(this);
        }
    }
}
