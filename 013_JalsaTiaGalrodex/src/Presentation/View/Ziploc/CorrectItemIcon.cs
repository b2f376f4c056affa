/*
 * Shows the presenter's correct-item sprite on this object's Image, resized by SetNativeSize to
 * the sprite's own pixel size.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Galrodex.Presentation.Presenter;
using UnityEngine.UI;
using UnityEngine;

namespace JalsaTia.Galrodex.Presentation.View.Ziploc
{
    /// <summary>
    /// 正解アイコン
    /// </summary>
    [RequireComponent(typeof(Image))]
    public class CorrectItemIcon : MonoBehaviour, IView
    {
        Image image;
        
        /// <summary>
        /// Start
        /// </summary>
        void Start()
        {
            image = GetComponent<Image>();
            image.sprite = this.GetPresenter().GetCorrectSprite();
            image.SetNativeSize();
        }
    }
}
