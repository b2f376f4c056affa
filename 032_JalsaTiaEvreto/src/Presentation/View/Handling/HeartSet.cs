/*
 * Maps the presenter's timer value to the remaining hearts. Each time bracket plays "Hide" on one
 * heart and writes HeartSize, from 5 down to 1.
 */
using System.Collections.Generic;
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Evreto.Presentation.Presenter;
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace JalsaTia.Evreto.Presentation.View.Handling
{
    public class HeartSet : UIBehaviour, IButtonView
    {
        [SerializeField] private List<GameObject> heartList;
        private List<GameObject> HeartList => heartList;
        protected override void Start()
        {
            this.GetPresenter()
                .OnChangeTimerAsObservable()
                .Subscribe(time =>
                {

                    // Brackets: (0,30] gives 5, (30,45] hides heart 0 and gives 4, (45,60] hides
                    // heart 1 and gives 3, (60,75] hides heart 2 and gives 2, above 75 hides heart
                    // 3 and gives 1. For example, time 50 hides HeartList[1] and sets 3. Each tick
                    // hides only the current bracket's heart, so earlier hearts are hidden only if
                    // earlier ticks fell in their brackets. Time 0 or below matches no branch. The
                    // list needs at least four entries.
                    if (0f < time && time <= 30f)
                    {
                        this.GetPresenter().HeartSize = 5;
                    }
                    else if (30f < time && time <= 45f)
                    {
                        HeartList[0].GetComponent<Animator>().Play("Hide");
                        this.GetPresenter().HeartSize = 4;
                    }
                    else if (45f < time && time <= 60f)
                    {
                        HeartList[1].GetComponent<Animator>().Play("Hide");
                        this.GetPresenter().HeartSize = 3;
                    }
                    else if (60f < time && time <= 75f)
                    {
                        HeartList[2].GetComponent<Animator>().Play("Hide");
                        this.GetPresenter().HeartSize = 2;
                    }
                    else if (75f < time)
                    {
                        HeartList[3].GetComponent<Animator>().Play("Hide");
                        this.GetPresenter().HeartSize = 1;
                    }
                })
                .AddTo(this);
        }
    }
}
