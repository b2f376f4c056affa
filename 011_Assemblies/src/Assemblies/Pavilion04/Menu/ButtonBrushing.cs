/*
 * Menu button that opens the brushing activity. After the base Perform finishes, it registers a
 * tap handler. The handler locks every menu button, logs the tap to two analytics services and
 * plays a press animation with sounds. It then records brushing as the chosen option and switches
 * to the PlaqueCheck container.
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
    public class ButtonBrushing : Image, IAssemblySprite {
        public ButtonBrushing() {
        }

        public override void Prepare() {
            base.Prepare();

            onPrepareDelegateList.Add(() => {
                return true;
            });
        }

        public override IEnumerator Perform() {
            yield return StartCoroutine(base.Perform());

            // The handler is added only after base Perform completes, so taps before then are not
            // handled.
            AddEventHandler(EventTriggerType.PointerClick, (eventData) => {
                // Disables all four menu buttons so a second tap cannot start another selection
                // while this one plays.
                Container.instance.DeactivateAll();

                GoogleAnalyticsManager.instance.LogEvent(GoogleAnalyticsManager.EventAction.Tap, "Pavilion:04:Menu:Brushing");
				FirebaseAnalytics.LogEvent(FirebaseAnalytics.EventSelectContent, new Parameter("pavilion", "earth"), new Parameter("screen", "menu"), new Parameter("item", "brushing"));

                // A press pulse: it scales to 1.1 and back in 0.2 seconds each, 0.4 seconds in
                // total.
                sequence.InitOrLoad("Selected", false, -1)
                    .PlaySE("Pavilion04/Common/SE_button", null, false)
                    .ScaleToWithWait(this, Vector3.one * 1.1f, .2f, EaseType.linear, LoopType.none)
                    .ScaleToWithWait(this, Vector3.one, .2f, EaseType.linear, LoopType.none)
                    .PlaySE("Pavilion04/Menu/SE_selected", null, false)
                    .Add(() => {
                        // Spawns the selection circle as a child of this button.
                        this.Instantiate<ImgCircle>();
                    })
                    .WaitForFinishPlaySE()
                    .Add(() => {
                        // Waits for the selected sound to finish before setting the option and
                        // leaving the menu, unlike the other menu buttons.
                        GameData.instance.orderOption = GameData.OrderOption.Brushing;
						Root.instance.ToggleContainer<PlaqueCheck.Container, Container>();
                    })
                    .Run();
            });
        }
    }
}
