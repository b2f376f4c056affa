/*
 * Plays one rank timeline per player in order of total rank, after three ranks have arrived. Begin
 * stores ranks and binds each director's rank object. Show sorts by rank, keeps non-CPU players'
 * directors, plays a rank voice as each starts and chains them so the last stop signals the end.
 */
using UnityEngine;
using UnityEngine.Playables;
using CAFU.Core.Presentation.View;
using CAFU.Timeline.Presentation.Presenter;
using UniRx;
using UniRx.Triggers;
using JalsaTia.Solbevio.Application.Enumerates;
using JalsaTia.Solbevio.Data.Entity;
using JalsaTia.Solbevio.Presentation.Presenter;
using JalsaTia.Solbevio.Presentation.View.Grading;
using System.Linq;
using System.Collections.Generic;
using System;
using UnityModule.Playables;

namespace Presentation.Solbevio.Presentation.View.Grading
{
    [RequireComponent(typeof(AudioSource))]
    public class EachRankBoard : JalsaTia.Solbevio.Presentation.View.Grading.GradingBoard
    {
        /// <summary>
        /// Each director's transform holds one child per rank, in rank order.
        /// </summary>
        [SerializeField] private PlayableDirector[] playerRankPlayableDirectors;
        /// <summary>
        /// Filled by the rank subscriptions in Begin; Show sorts its entries by value and uses the
        /// keys as director indices.
        /// </summary>
        private Dictionary<int, int> orderRankMap = new Dictionary<int, int>();

        private Dictionary<int, int> OrderRankMap { get { return orderRankMap; } }
        private PlayableDirector[] PlayerRankPlayableDirectors { get { return playerRankPlayableDirectors; } }
        private AudioSource AudioSource { get; set; }

        void Start()
        {
            AudioSource = GetComponent<AudioSource>();
        }

        public override void Begin()
        {
            int playerCount = 3;
            for (int i = 0; i < playerCount; i++)
            {
                this.GetPresenter<IPlayerItemPresenter>().GetTotalRankAsObservable(i)
                    .Subscribe(rank =>
                    {
                        orderRankMap[i] = rank;
                        // Binds the timeline's "Rank" asset to the child at rank minus one, so
                        // rank 1 uses the first child.
                        playerRankPlayableDirectors[i].SetReferenceValueByPlayableAssetName("Rank", playerRankPlayableDirectors[i].transform.GetChild(rank -1).gameObject);
                        // Count rises only on new keys; a repeated key overwrites its value
                        // without raising the count.
                        if (OrderRankMap.Count >= playerCount)
                        {
                            Show();
                        }
                    })
                    .AddTo(this);
            }
        }

        private void Show()
        {
            // Sorting by rank gives director indices from first to third place; for example, ranks
            // {0:2, 1:1, 2:3} yield [1, 0, 2].
            var orderByRank = OrderRankMap.OrderBy(map => map.Value)
                .Select(map => map.Key)
                .ToList();
            var firstPlayerPlayableDirector = playerRankPlayableDirectors[orderByRank[0]];
            var secondPlayerPlayableDirector = playerRankPlayableDirectors[orderByRank[1]];
            var thirdPlayerPlayableDirector = playerRankPlayableDirectors[orderByRank[2]];

            // Only non-CPU players are added, in rank order, so CPU players are left out of the
            // sequence.
            var playerPlayableDirectors = new List<PlayableDirector>();
            if (!this.GetPresenter<IPlayerPresenter>().GetPlayer(orderByRank[0]).IsCPU)
            {
                playerPlayableDirectors.Add(firstPlayerPlayableDirector);
                firstPlayerPlayableDirector.OnBehaviourPlayAsObservable()
                    .Subscribe(_ =>
                    {
                        // The presenter picks the voice from this player's rank each time the
                        // timeline's behaviour starts playing.
                        AudioSource.PlayOneShot(this.GetPresenter().GetRandomRankVoices(OrderRankMap[orderByRank[0]]));
                    })
                    .AddTo(this);
            }
            if (!this.GetPresenter<IPlayerPresenter>().GetPlayer(orderByRank[1]).IsCPU)
            {
                playerPlayableDirectors.Add(secondPlayerPlayableDirector);
                secondPlayerPlayableDirector.OnBehaviourPlayAsObservable()
                    .Subscribe(_ =>
                    {
                        AudioSource.PlayOneShot(this.GetPresenter().GetRandomRankVoices(OrderRankMap[orderByRank[1]]));
                    })
                    .AddTo(this);
            }
            if (!this.GetPresenter<IPlayerPresenter>().GetPlayer(orderByRank[2]).IsCPU)
            {
                playerPlayableDirectors.Add(thirdPlayerPlayableDirector);
                thirdPlayerPlayableDirector.OnBehaviourPlayAsObservable()
                    .Subscribe(_ =>
                    {
                        AudioSource.PlayOneShot(this.GetPresenter().GetRandomRankVoices(OrderRankMap[orderByRank[2]]));
                    })
                    .AddTo(this);
            }

            // Chains the list: when director k stops, director k+1 plays, and the last stop emits
            // the end signal. With two entries, the first stop plays the second and the second
            // stop ends the board.
            for (int i = 0; i < playerPlayableDirectors.Count; i++)
            {
                // Copied so each callback keeps its own position rather than the loop's final
                // value.
                var index = i;
                playerPlayableDirectors[i].OnBehaviourStopAsObservable()
                    .Subscribe(_ =>
                    {
                        if (index + 1 < playerPlayableDirectors.Count)
                        {
                            playerPlayableDirectors[index + 1].Play();
                        }
                        else
                        {
                            OnEndSubject.OnNext(Unit.Default);
                        }
                    })
                    .AddTo(this);
            }
            // Only the first director is started here; the rest follow through the stop chain.
            playerPlayableDirectors[0].Play();
        }
    }
}
