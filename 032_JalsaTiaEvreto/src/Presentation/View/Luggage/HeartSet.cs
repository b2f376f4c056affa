/*
 * Hides hearts as the presenter's timer advances and writes the remaining heart count back to the
 * presenter's HeartSize, starting from five.
 */
using System.Collections.Generic;
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Evreto.Presentation.Presenter;

namespace JalsaTia.Evreto.Presentation.View.Luggage
{
    /// <summary>
    /// ハートのView。
    /// </summary>
    public class HeartSet : UIBehaviour, IButtonView
    {
        [SerializeField]
        private List<GameObject> heartList;

        /// <summary>
        /// ハートのリスト。
        /// </summary>
        private List<GameObject> HeartList => heartList;

        protected override void Start()
        {
            // Each band hides one more heart, in list order, so HeartList needs at least four
            // entries. For example, a time of 50 hides HeartList[1] and sets HeartSize to 3; the
            // previous band already hid HeartList[0]. A time of zero or below changes nothing, and
            // every timer value inside a band replays the same Hide animation.
            ViewExtension.GetPresenter(this)
                .OnChangeTimerAsObservable()
                .Subscribe(time =>
                {
                    // 経過時間に応じてハートを消し、残りのハート数を更新する
                    if (0 < time && time <= 30)
                    {
                        ViewExtension.GetPresenter(this).HeartSize = 5;
                    }
                    else if (30 < time && time <= 45)
                    {
                        HeartList[0].GetComponent<Animator>().Play("Hide");
                        ViewExtension.GetPresenter(this).HeartSize = 4;
                    }
                    else if (45 < time && time <= 60)
                    {
                        HeartList[1].GetComponent<Animator>().Play("Hide");
                        ViewExtension.GetPresenter(this).HeartSize = 3;
                    }
                    else if (60 < time && time <= 75)
                    {
                        HeartList[2].GetComponent<Animator>().Play("Hide");
                        ViewExtension.GetPresenter(this).HeartSize = 2;
                    }
                    else if (75 < time)
                    {
                        // Past 75 the fifth heart stays visible, so HeartSize never drops below 1
                        // here.
                        HeartList[3].GetComponent<Animator>().Play("Hide");
                        ViewExtension.GetPresenter(this).HeartSize = 1;
                    }
                })
                .AddTo(this);
        }
    }
}
