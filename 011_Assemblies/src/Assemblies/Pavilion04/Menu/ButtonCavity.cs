/*
 * Menu button that opens the cavity activity. Once base Perform finishes, a tap locks all menu
 * buttons, logs the tap to both analytics services and plays the shared press animation and
 * sounds. It then stores cavity as the chosen option and switches to the Cavity container.
 */
using Firebase.Analytics;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using ZennoVik.Tweens;
using ZennoVik.Utilities;
using static ZennoVik.Utilities.Sequence;
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using Assemblies.Pavilion04;
using Models.Pavilion04;
using Image = ZennoVik.Assemblies.Core.Image;

namespace Assemblies.Pavilion04.Menu {
    public class ButtonCavity : Image, IAssemblySprite {
        public ButtonCavity() {
        }

        public override void Prepare() {
            base.Prepare();

            onPrepareDelegateList.Add(() => {
                return true;
            });
        }

        public override IEnumerator Perform() {
            yield return StartCoroutine(base.Perform());

            // The handler is registered after base Perform, so it does not react to taps made
            // earlier.
            AddEventHandler(EventTriggerType.PointerClick, (eventData) => {
                // Locks all menu buttons so no second selection can start during this sequence.
                Container.instance.DeactivateAll();

                GoogleAnalyticsManager.instance.LogEvent(GoogleAnalyticsManager.EventAction.Tap, "Pavilion:04:Menu:Cavity");
				FirebaseAnalytics.LogEvent(FirebaseAnalytics.EventSelectContent, new Parameter("pavilion", "earth"), new Parameter("screen", "menu"), new Parameter("item", "cavity"));

                // Scales to 1.1 and back over 0.2 seconds each before the selection sound plays.
                sequence.InitOrLoad("Selected", false, -1)
                    .PlaySE("Pavilion04/Common/SE_button", null, false)
                    .ScaleToWithWait(this, Vector3.one * 1.1f, .2f, EaseType.linear, LoopType.none)
                    .ScaleToWithWait(this, Vector3.one, .2f, EaseType.linear, LoopType.none)
                    .PlaySE("Pavilion04/Menu/SE_selected", null, false)
                    .Add(() => {
                        this.Instantiate<ImgCircle>();
                    })
                    .Add(() => {
                        // Follows the circle with no wait for the sound, so the option is stored
                        // just before the container switch.
                        GameData.instance.orderOption = GameData.OrderOption.Cavity;
						Root.instance.ToggleContainer<Cavity.Container, Container>();
                    })
                    .Run();
            });
        }
    }
}
