/*
 * Shows the current quiz's answer as text. The text is cleared at Start and replaced with the
 * answer each time the presenter's current quiz changes.
 */
using System;
using System.Linq;
using CAFU.Core.Presentation.View;
using JalsaTia.Torralia.Domain.Model;
using JalsaTia.Torralia.Presentation.Presenter;
using TMPro;
using UniRx;
using UnityEngine.EventSystems;

namespace JalsaTia.Torralia.Presentation.View.Game
{
    [UnityEngine.RequireComponent(typeof(TextMeshProUGUI))]
    public class AnswerPlate : UIBehaviour, IView
    {
        protected override void Start()
        {
            base.Start();
            Initialize();
            StartObservingQuizChange();
        }

        private void Initialize()
        {
            // Blank until the first quiz arrives, so text set in the scene never appears.
            GetComponent<TextMeshProUGUI>().text = string.Empty;
        }
        
        private void StartObservingQuizChange()
        {
            // Each new quiz's Answer is converted with ToString and written to the text. The
            // subscription ends when this object is destroyed.
            this.GetPresenter().CurrentQuizChangeAsObservable()
                .Select(quiz => quiz.Answer.ToString())
                .Subscribe(
                    answer => { GetComponent<TextMeshProUGUI>().text = answer; }
                )
                .AddTo(this);
        }
    }
}
