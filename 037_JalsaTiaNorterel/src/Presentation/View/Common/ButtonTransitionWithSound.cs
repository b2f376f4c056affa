/*
 * Button that plays its sound and then moves to another scene. Start checks that SceneName parses,
 * builds the target name from a fixed prefix and the parsed value, and wires a chain: pointer-down
 * resets time scale, the first completed tap plays the AudioSource, and after the clip's length
 * the presenter transits.
 */
using JalsaTia.Common.ButtonTransition.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Common.ButtonTransition.Presentation.Presenter;
using System;
using System.Linq;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityModule;
using CAFU.Core.Presentation.View;

namespace JalsaTia.Norterel.Presentation.View.Common
{
    public class ButtonTransitionWithSound : ButtonTransition
    {
        /// <summary>
        /// Start is called on the frame when a script is enabled just before 
        /// any of the Update methods is called the first time.
        /// </summary>
        protected override void Start()
        {
            // On a parse failure a warning is logged and no handlers are registered, so the button
            // does nothing.
            if (!this.SceneName.CanParse())
            {
                Debug.LogWarning($"SceneName cannot be parsed on {this.gameObject.name} in {this.gameObject.scene.name}");
                return;
            }

            var prefix = "Norterel_";
            var sceneName = $"{this.SceneName.GetEnum()}";
            // E.g. a value printing as Title becomes "Norterel_Title".
            var fullQualifiedSceneName = $"{prefix}{sceneName}";

            this.RegisterEventActivationHandler();

            // The delay length is read once here, from the clip attached at Start.
            this.OnPointerDownAsObservable()
                .Do(_ => Time.timeScale = 1)
                .SelectMany(_ => this.TapAsObservable().First())
                .Do(_ => this.GetComponent<AudioSource>().Play())
                .Delay(TimeSpan.FromSeconds(this.GetComponent<AudioSource>().clip.length))
                .Subscribe(_ => this.GetPresenter<IButtonTransitionPresenter>().Transit(fullQualifiedSceneName))
                .AddTo(this);
        }
    }
}
