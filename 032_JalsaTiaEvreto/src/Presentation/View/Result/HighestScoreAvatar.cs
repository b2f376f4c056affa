/*
 * Hides itself at Start when the presenter reports a highest score of zero; any other score leaves
 * it as set up in the scene.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Evreto.Domain.Model;
using JalsaTia.Evreto.Presentation.Presenter;
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace JalsaTia.Evreto.Presentation.View.Result
{
    public class HighestScoreAvatar : UIBehaviour, IButtonView
    {
        protected override void Start()
        {
            int highestScore = this.GetPresenter().GetHighestScore();
            if (highestScore == 0)
            {
                this.gameObject.SetActive(false);
            }
        }
    }
}
