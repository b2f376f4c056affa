/*
 * Sets the dialog Image's sprite once at start, using the image the permission presenter supplies.
 */
using UnityEngine;
using UnityEngine.UI;
using CAFU.Core.Presentation.View;

namespace JalsaTia.Brinenex.Presentation.View.RecordPermission
{
    public class Dialog : MonoBehaviour, IView
    {
        void Start()
        {
            GetComponent<Image>().sprite = this.GetPresenter().GetDialogImage();
        }
    }
}
