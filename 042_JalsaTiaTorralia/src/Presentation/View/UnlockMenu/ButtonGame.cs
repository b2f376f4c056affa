/*
 * Menu button for one level and difficulty pair. On Start it asks the presenter whether the pair
 * is the last unlocked, unlocked or locked. It then fires the matching animator trigger and
 * applies the model's sprite. OnUnlockAnimationFinished passes the end of the animation on to the
 * presenter.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Domain.UseCase;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Torralia.Application.Enumerate;
using JalsaTia.Torralia.Domain.Model;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace JalsaTia.Torralia.Presentation.View.UnlockMenu
{
    [RequireComponent(typeof(Image))]
    public class ButtonGame : UIBehaviour, IButtonView, IInjectableView<IButtonGameModel>
    {
        /// <summary>
        /// Initialize reads this through GameLevel, DifficultyLevel and ButtonSprite, so Inject
        /// must run before Start.
        /// </summary>
        IButtonGameModel ButtonGameModel { get; set; }
        GameLevel GameLevel => this.ButtonGameModel.GameLevel;
        int DifficultyLevel => this.ButtonGameModel.DifficultyLevel;

        public void Inject(IButtonGameModel model)
        {
            this.ButtonGameModel = model;
        }

        bool Unlocked = default;

        protected override void Start()
        {
            base.Start();
            this.Initialize();
        }

        void Initialize()
        {
            var triggerName = string.Empty;
            // The last-unlocked check comes first, so a newly unlocked button plays Unlock rather
            // than Unlocked.
            if (this.GetPresenter().IsLastUnlocked(this.GameLevel, this.DifficultyLevel))
            {
                triggerName = "Unlock";
            }
            else if (this.GetPresenter().IsUnlocked(this.GameLevel, this.DifficultyLevel))
            {
                triggerName = "Unlocked";
            }
            else
            {
                triggerName = "Locked";
            }
            // Exactly one of the three triggers fires, because the branches are exclusive and the
            // last one catches every remaining case.
            this.GetAnimator().SetTrigger(triggerName);
            
            GetComponent<Image>().sprite = this.ButtonGameModel.ButtonSprite;
        }

        void OnUnlockAnimationFinished()
        {
            this.GetPresenter().OnUnlockAnimationFinished();
        }
    }
}
