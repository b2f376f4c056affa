/*
 * At Start, shows the boy or girl Player object according to the presenter's current character,
 * then tells the presenter to advance to the next character.
 */
using CAFU.Core.Presentation.View;
using UnityEngine;
using UniRx;
using UniRx.Triggers;
using JalsaTia.Torvivan.Presentation.View;

namespace JalsaTia.Torvivan.Presentation.View.JumpCircle
{
    public class Character
        : MonoBehaviour, IView
    {
        [SerializeField] private Player boy;
        [SerializeField] private Player girl;

        private Player Boy
        {
            get
            {
                return boy;
            }
        }

        private Player Girl
        {
            get
            {
                return girl;
            }
        }

        private void Start()
        {
            // Render must run before SetNextCharacter so the visible object matches the character
            // chosen before the advance, not after it.
            Render();
            SetNextCharacter();
        }

        private void Render()
        {
            var presenter = this.GetPresenter();

            // Each object follows its own query, so visibility mirrors the presenter's two answers
            // exactly.
            Boy.gameObject.SetActive(presenter.IsCharacterBoy());
            Girl.gameObject.SetActive(presenter.IsCharacterGirl());
        }
        
        private void SetNextCharacter()
        {
            this.GetPresenter().SetNextCharacter();
        }
    }
}
