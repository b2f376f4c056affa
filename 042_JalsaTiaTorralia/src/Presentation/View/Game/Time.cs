/*
 * Shows the remaining game time as a whole number. At Start the text is set to the presenter's
 * GameTime, and after that each remaining-time value replaces it. The F0 format rounds to zero
 * decimals, so 59.6 shows as 60 and 59.4 as 59.
 */
namespace JalsaTia.Torralia.Presentation.View.Game
{
    using CAFU.Core.Presentation.View;
    using JalsaTia.Torralia.Presentation.Presenter;
    using TMPro;
    using UniRx;
    using UnityEngine;
    using UnityEngine.EventSystems;

    [RequireComponent(typeof(TextMeshProUGUI))]
    public class Time : UIBehaviour, IView
    {
        protected override void Start()
        {
            base.Start();
            Initialize();
            StartObservingOnRemainTime();
        }

        void Initialize()
        {
            GetComponent<TextMeshProUGUI>().text = this.GetPresenter().GameTime.ToString("F0");
        }

        void StartObservingOnRemainTime()
        {
            this.GetPresenter().OnRemainTimeAsObservable()
                .Select(time => time.ToString("F0"))
                .Subscribe(time =>
                {
                    GetComponent<TextMeshProUGUI>().text = time;
                })
                .AddTo(this);
        }
    }
}
