/*
 * Fills the title and body from the dialog model at start. It destroys whichever of the title,
 * body, negative button and close button the model leaves out.
 */
using CAFU.Core.Presentation.View;
using UnityEngine;
using UnityEngine.UI;

namespace JalsaTia.Common.Dialog.Presentation.View.Dialog
{
    public class Dialog : MonoBehaviour, IView
    {
        [SerializeField]
        Text titleText;

        [SerializeField]
        Text bodyText;

        Text TitleText => titleText;

        Text BodyText => bodyText;

        void Start()
        {
            var dialogModel = this.GetPresenter().GetDialogModel();

            // Without a model, every widget stays as authored in the scene.
            if (dialogModel == null)
            {
                return;
            }

            if (string.IsNullOrEmpty(dialogModel.Title))
            {
                Destroy(TitleText.gameObject);
            }
            else
            {
                TitleText.text = dialogModel.Title;
            }

            if (string.IsNullOrEmpty(dialogModel.Body))
            {
                Destroy(BodyText.gameObject);
            }
            else
            {
                BodyText.text = dialogModel.Body;
            }

            // GetComponentInChildren skips inactive objects by default, so the buttons have to be
            // active children here.
            if (!dialogModel.HasButtonNegative)
            {
                Destroy(GetComponentInChildren<ButtonNegative>().gameObject);
            }

            if (dialogModel.ShouldRemoveButtonClose)
            {
                Destroy(GetComponentInChildren<ButtonClose>().gameObject);
            }
        }
    }
}
