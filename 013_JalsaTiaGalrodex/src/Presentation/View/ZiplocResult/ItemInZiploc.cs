/*
 * Shows the correct item's sprite at its native size inside the result-screen ziploc.
 */
using CAFU.Core.Presentation.View;
using UnityEngine;

namespace JalsaTia.Galrodex.Presentation.View.ZiplocResult
{
    [RequireComponent(typeof(UnityEngine.UI.Image))]
    public class ItemInZiploc : MonoBehaviour, IView
	{
        void Start()
        {
            var image = GetComponent<UnityEngine.UI.Image>();

            image.sprite = this.GetPresenter().GetCorrectItemSprite();
            image.SetNativeSize();
        }
    }
}
