/*
 * Character choice button. A press selects this button's Inspector character in the shared
 * CharacterPresenter at once, and a completed tap then logs a "character" event that carries the
 * character name in lower case. Each button also listens to the presenter's selection stream and
 * fires its Animator's Hide trigger when some other character is chosen. The buttons therefore
 * react to one another only through the presenter. A press on the character that is already
 * selected is filtered out.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Life.Application;
using JalsaTia.Life.Presentation.Presenter;
using System;
using System.Linq;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityModule;

namespace JalsaTia.Life.Presentation.View.Character
{
    [RequireComponent(typeof(Animator))]
    public class ButtonCharacter : UIBehaviour, IButtonView
    {
        // ----------------------------------------------------- //
        // Inspector fields
        // ----------------------------------------------------- //

        [SerializeField] private Application.Enumerate.CharacterType characterType;

        // ----------------------------------------------------- //
        // Editors
        // ----------------------------------------------------- //

        private Application.Enumerate.CharacterType CharacterType { get { return this.characterType; } }

        // ----------------------------------------------------- //
        // UIBehaviour methods
        // ----------------------------------------------------- //

        protected override void Start()
        {
            base.Start();

            this.RegisterEventActivationHandler(true);

            StartObservingOnPointerDown();
            StartObservingOnSelectCharacterType();
        }

        // ----------------------------------------------------- //
        // Privates
        // ----------------------------------------------------- //

        private void StartObservingOnPointerDown()
        {
            this.OnPointerDownAsObservable()
                .Where(_ => this.CharacterType != this.GetPresenter().CharacterType)
                .SelectMany(_ =>
                {
                    // Selection happens on pointer down, before the tap completes, so it does not
                    // depend on the tap; with no Take(1) on the outer stream, a press is accepted
                    // again whenever this character is not the presenter's current one.
                    this.SelectCharacter();
                    return this.TapAsObservable(true).Take(1);
                })
                .Subscribe(_ =>
                {
                    {
                        var eventName = "character";
                        // Example: an enum value named Girl becomes the label "girl".
                        var layerName = this.CharacterType.ToString().ToLower();
                        FirebaseAnalytics<Application.FirebaseAnalytics>.Instance.LogEventTap(this.GetPresenter().AnalyticsSceneName, eventName, layerName);
                    }
                })
                .AddTo(this);
        }

        private void SelectCharacter()
        {
            this.GetPresenter().SelectCharacterType(this.CharacterType);
        }

        private void StartObservingOnSelectCharacterType()
        {
            this.GetPresenter().OnSelectCharacterType()
                .Where(characterType => characterType != this.CharacterType)
                .Subscribe(_ =>
                {
                    // The Where above lets only other characters through, so the button whose
                    // character was just chosen gets no Hide trigger from this stream.
                    this.GetComponent<Animator>().SetTrigger("Hide");
                })
                .AddTo(this);
        }
    }
}
