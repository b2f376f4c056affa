/*
 * Keeps a UI element unclickable until the character-select presenter reports that characters are
 * filled. It then lets the element's Image take raycasts and turns off the listed behaviours.
 */
using JalsaTia.Solbevio.Presentation.Presenter.CharacterSelect;
using CAFU.Core.Presentation.View;
using CAFU.LazyEventHook.Presentation.Presenter;
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace JalsaTia.Solbevio.Presentation.View.CharacterSelect {

    public class ButtonDisableUntilPlayerFixed : UIBehaviour, IView {

        /// <summary>
        /// Each listed behaviour is switched opposite to the element's activation: enabled while it
        /// is blocked, disabled once it is activated.
        /// </summary>
        public Behaviour[] DisableComponents;

        public Image Image { get; set; }

        protected override void Start() {

            base.Start();

            this.Image = this.GetComponent<Image>();
            // Starts blocked, so taps are ignored until the fill event arrives.
            this.Image.raycastTarget = false;

            // Each emission calls ChangeActivation(true). Nothing here calls it with false, so
            // after the first emission the element stays active.
            this.GetPresenter().CharacterFilledAsObservable
                .Subscribe(_ => {
                    ChangeActivation(true);
                })
                .AddTo(this);

        }

        /// <summary>
        /// Sets raycastTarget to activate and sets each behaviour's enabled to the inverse. For
        /// example, activate true makes the Image take input and turns every DisableComponents
        /// entry off.
        /// </summary>
        private void ChangeActivation(bool activate) {

            if (activate) {

                this.Image.raycastTarget = true;

            }
            else {

                this.Image.raycastTarget = false;

            }

            foreach (var component in this.DisableComponents) {

                component.enabled = activate == false;

            }

        }

    }

}
