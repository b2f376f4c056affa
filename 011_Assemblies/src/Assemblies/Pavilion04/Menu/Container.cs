/*
 * Menu screen container, exposed as a static instance that the menu buttons reach. Prepare binds
 * Escape to the back-to-title confirmation. Perform logs a view, plays a voice line chosen by the
 * doctor type, and creates the background, pause button and four activity buttons. DeactivateAll
 * uses those stored buttons to block further taps.
 */
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using System.Collections;

namespace Assemblies.Pavilion04.Menu {
    public class Container : ZennoVik.Assemblies.Core.Container {
        /// <summary>
        /// Set in Awake, so instance stays null until Awake has run, and a later container replaces
        /// it.
        /// </summary>
        private static Container _instance = null;
        private ButtonBrushing buttonBrushing;
        private ButtonCavity buttonCavity;
        private ButtonCleaning buttonCleaning;
        private ButtonExtract buttonExtract;

        public Container() {
        }

        public static Container instance {
            get {
                return _instance;
            }
        }

        public override void Awake() {
            _instance = this;
        }

        public override void Prepare() {
            base.Prepare();

            onPrepareDelegateList.Add(() =>　{
                // Ties the Escape key handler to this container as its owner.
                Root.instance.keyEventManager.RegisterKeyUpEventHandler(this, UnityEngine.KeyCode.Escape, Root.instance.ConfirmBackToTitle<Container>);

                return true;
            });
        }

        public override IEnumerator Perform() {
            yield return StartCoroutine(base.Perform());

            ZennoVik.Libraries.SingletonMonoBehaviour<GoogleAnalyticsManager>.instance.LogEvent(GoogleAnalyticsManager.EventAction.View, "Pavilion:04:Menu");

            // The Man doctor hears the boy voice line; any other type hears the girl voice line.
            if (Models.Pavilion04.Doctor.instance.type == Models.Pavilion04.Doctor.Type.Man)
				ZennoVik.Libraries.ResourceLoader.instance.PlayVoice("Pavilion04/Menu/VO_menu_boy");
			else
				ZennoVik.Libraries.ResourceLoader.instance.PlayVoice("Pavilion04/Menu/VO_menu_girl");

            this.Instantiate<Background>();
			this.Instantiate<Common.ButtonPause>();

			// Keeps references to the four buttons that DeactivateAll depends on.
			buttonBrushing = this.Instantiate<ButtonBrushing>();
			buttonCavity = this.Instantiate<ButtonCavity>();
			buttonCleaning = this.Instantiate<ButtonCleaning>();
			buttonExtract = this.Instantiate<ButtonExtract>();
		}

		/// <summary>
		/// Requires Perform to have populated all four fields; after that it turns off event
		/// handling on every button at once.
		/// </summary>
		public void DeactivateAll(){
            buttonBrushing.eventReceivable = false;
            buttonCavity.eventReceivable = false;
            buttonCleaning.eventReceivable = false;
            buttonExtract.eventReceivable = false;
        }
    }
}
