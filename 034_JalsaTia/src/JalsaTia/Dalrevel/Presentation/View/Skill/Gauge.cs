/*
 * Binds the skill screen's gauge Image fillAmount to the presenter's bar value, which is first set
 * to the current amount. Unlike the result gauge, there is no timed growth. At MaxPoint or above,
 * the parent gauge is hidden and nothing is subscribed.
 */
using UnityEngine;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Dalrevel.Application;
using JalsaTia.Dalrevel.Presentation.Presenter;
using JalsaTia.Dalrevel.Presentation.Presenter.Component;
using CAFU.Core.Presentation.View;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UniRx;

namespace JalsaTia.Dalrevel.Presentation.View.Skill
{
    public class Gauge : UIBehaviour, IButtonView
    {
        [SerializeField]
        private GameObject parentGauge;
        private GameObject ParentGauge {
            get {
                return this.parentGauge;
            }
        }

        // UIBehaviourのMonoBehaviourメッセージは必要に応じてoverrideしてください。
        protected override void Start()
        {
            // Two presenter views are used here. The rank query goes through ISkillRankPresenter,
            // while SetBar and the bar stream come from SkillPresenter via ViewExtension.
            if(this.GetPresenter<ISkillRankPresenter>().GetCurrentPoint() >= Constants.MaxPoint)
            {
                ParentGauge.SetActive(false);
            }
            else
            {
                // 起動時のバーの設定
                this.GetPresenter().SetBar(this.GetPresenter<ISkillRankPresenter>().GetCurrentAmount());

                // バーを更新
                this.GetPresenter().OnChangeBarAsObservable().Subscribe(x => 
                {
                    this.GetComponent<Image>().fillAmount = x;
                }).AddTo(this);
            }
        }
    }
}
