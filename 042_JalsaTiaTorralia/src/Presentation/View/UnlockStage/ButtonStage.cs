/*
 * Stage button whose stage number is set in the Inspector. On Start it picks Unlock, Unlocked or
 * Locked from the presenter's checks and fires that trigger on the required Animator. It passes
 * the end of the unlock animation on to the presenter.
 */
using CAFU.Core.Presentation.View;
using UnityEngine;
using UnityEngine.EventSystems;

namespace JalsaTia.Torralia.Presentation.View.UnlockStage
{
    [RequireComponent(typeof(Animator))]
    public class ButtonStage : UIBehaviour, IView
    {
        [SerializeField] int stage = 0;
        int Stage => this.stage;
        
        protected override void Start()
        {
            base.Start();
            this.Initialize();
        }

        void Initialize()
        {
            var triggerName = string.Empty;
            // Checked before IsUnlocked so that the last unlocked stage plays Unlock instead of
            // Unlocked.
            if (this.GetPresenter().IsLastUnlocked(this.stage))
            {
                triggerName = "Unlock";
            }
            else if (this.GetPresenter().IsUnlocked(this.stage))
            {
                triggerName = "Unlocked";
            }
            else
            {
                triggerName = "Locked";
            }

            GetComponent<Animator>().SetTrigger(triggerName);
        }

        void OnUnlockAnimationFinished()
        {
            this.GetPresenter().OnUnlockAnimationFinished();
        }
    }
}
