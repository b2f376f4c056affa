/*
 * Picks the lost-money timeline for the current player once the presenter reports it has started,
 * and binds the matching money object into that timeline's "Money" track. Players holding the masu
 * condition item get the safe timeline and safe objects, and others get the plain ones. The amount
 * lost, read from the current masu's lost-money attribute, chooses between the 100 and 200
 * objects.
 */
using UnityEngine;
using CAFU.Core.Presentation.View;
using CAFU.Timeline.Presentation.Presenter;
using CAFU.Timeline.Application.Enumerates;
using CAFU.LazyEventHook.Presentation.Presenter;
using UniRx;
using UnityEngine.Playables;
using UnityModule.Playables;

namespace JalsaTia.Solbevio.Presentation.View.MapBadMoney
{
    using Application.Enumerates;
    using Data.Entity;
    using Domain.Model.Masu;
    using Presentation.Presenter;

    public class TimelineChanger : MonoBehaviour, IView
    {
        [SerializeField]
        private GameObject money100GO;

        [SerializeField]
        private GameObject money200GO;

        [SerializeField]
        private GameObject moneySafe100GO;

        [SerializeField]
        private GameObject moneySafe200GO;

        private GameObject Money100GO => money100GO;

        private GameObject Money200GO => money200GO;

        private GameObject MoneySafe100GO => moneySafe100GO;

        private GameObject MoneySafe200GO => moneySafe200GO;

        private void Start()
        {
            this.GetPresenter().StartedAsObservable
                .Subscribe(_ => OnStarted())
                .AddTo(this);
        }

        private void OnStarted()
        {
            // The check is computed once and used twice, so the chosen timeline and the bound
            // object always agree on safe versus plain.
            var isMoneySafe = this.GetPresenter().HasMasuConditionItemByCurrentPlayer();
            var playableDirector = !isMoneySafe ?
                this.GetPresenter().GetPlayableDirector(TimelineName.MapBadMoney.BadMoney) :
                this.GetPresenter().GetPlayableDirector(TimelineName.MapBadMoney.BadMoneySafe);
            var money = this.GetPresenter().GetCurrentPlayerMasuModel().GetAttribute<MasuAttributeLostMoney>().Money;

            // Only the amounts 100 and 200 have objects. For example, a lost amount of 200 with
            // the item held binds moneySafe200GO into the BadMoneySafe timeline.
            if (money == 100)
            {
                playableDirector.SetReferenceValueByPlayableAssetName("Money", isMoneySafe ? moneySafe100GO : Money100GO);
            }
            else if (money == 200)
            {
                playableDirector.SetReferenceValueByPlayableAssetName("Money", isMoneySafe ? moneySafe200GO : Money200GO);
            }
            else
            {
                throw new System.NotSupportedException("Lost money only support 100yen or 200yen.");
            }
        }
    }
}
