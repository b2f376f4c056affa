/*
 * Sets the RawImage texture to the presenter's background texture once, at Start.
 */
using CAFU.Core.Presentation.View;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;

namespace JalsaTia.Torralia.Presentation.View.Game
{
    [RequireComponent(typeof(UnityEngine.UI.RawImage))]
    public class Background : UIBehaviour, IView
    {
        protected override void Start()
        {
            base.Start();
            Initialize();
        }

        private void Initialize()
        {
            // The texture is read a single time; later changes in the presenter are not picked up.
            GetComponent<UnityEngine.UI.RawImage>().texture = this.GetPresenter().GetBackgroundTexture();
        }
    }
}
