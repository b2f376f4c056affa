/*
 * Shows the cap or the hat on the result character's head, based on the presenter's boy and girl
 * checks.
 */
using UnityEngine;
using UnityEngine.UI;
using JalsaTia.Torvivan.Presentation.Presenter;

namespace JalsaTia.Torvivan.Presentation.View.JumpCircleResult
{
    public class CharacterHead : MonoBehaviour, CAFU.Core.Presentation.View.IView
    {
        [SerializeField]
        private Image cap;

        [SerializeField]
        private Image hat;

        private Image Cap { get { return cap; } }

        private Image Hat { get { return hat; } }

        private void Start()
        {
            JumpCircleResultPresenter presenter = this.GetPresenter();

            // The two images are toggled independently, each by its own check.
            Cap.gameObject.SetActive(presenter.IsCharacterBoy());
            Hat.gameObject.SetActive(presenter.IsCharacterGirl());
        }
    }
}
