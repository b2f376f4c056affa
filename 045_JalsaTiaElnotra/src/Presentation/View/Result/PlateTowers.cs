/*
 * After the Show timeline stops, starts the drumroll and builds one PlateTower per ten points of
 * score, each tagged with its index. The score is cached once in Awake.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Elnotra.Data.Entity;
using JalsaTia.Elnotra.Domain.Enumerates;
using CAFU.Timeline.Presentation.Presenter;
using UniRx;
using UniRx.Triggers;
using UnityEngine;

namespace JalsaTia.Elnotra.Presentation.View.Result
{
    public class PlateTowers : MonoBehaviour, IView
    {

        [SerializeField]
        private GameObject prefabPlateTower;
        private GameObject PrefabPlateTower { get { return prefabPlateTower; } }

        private int Score
        {
            get;
            set;
        }

        private void Awake()
        {
            this.Score = this.GetPresenter().GetScoreModel().Score;
        }

        private void Start()
        {
            this.GetPresenter().GetPlayableDirector(TimelineName.Result.Show)
                .OnBehaviourStopAsObservable()
                .Subscribe(_ =>
                {
                    // ドラムロール開始
                    this.GetPresenter().GetPlayableDirector(TimelineName.Result.StartDrumroll).Play();

                    // 皿のタワーを表示
                    ShowPlateTowers();

                    // A score of 0 puts no plate down, so no last plate ends the drumroll: it ends here.
                    if (this.Score == 0)
                    {
                        // These are the same two steps the last plate takes when it lands, without
                        // the high-score check.
                        this.GetPresenter().GetPlayableDirector(TimelineName.Result.StartDrumroll).Stop();
                        this.GetPresenter().GetPlayableDirector(TimelineName.Result.FinishDrumroll).Play();
                    }
                });
        }

        private void ShowPlateTowers()
        {
            // Tower count is (Score - 1) / 10 + 1: 23 points gives 3 and 20 gives 2. A score of 0
            // gives 1, because integer division turns -1 / 10 into 0, leaving one tower with a
            // shadow and no plates.
            for (int index = 0; index < ((this.Score - 1) / PlateTower.PLATE_AMOUNT) + 1; index++)
            {
                ShowPlateTower(index);
            }
        }

        private void ShowPlateTower(int index)
        {
            var plateTower = Instantiate(PrefabPlateTower, this.transform).GetComponent<PlateTower>();
            plateTower.Index = index;
        }
    }
}
