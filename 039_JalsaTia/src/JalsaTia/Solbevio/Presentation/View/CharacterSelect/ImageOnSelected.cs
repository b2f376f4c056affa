/*
 * Shows the sprite for one player's selected character in an Image. It subscribes only after the
 * lazy-event-hook presenter signals start, and until then the Image keeps its current sprite.
 */
using CAFU.LazyEventHook.Presentation.Presenter;
using CAFU.Core.Presentation.View;
using JalsaTia.Solbevio.Presentation.Presenter.CharacterSelect;
using JalsaTia.Solbevio.Presentation.View.Common;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace JalsaTia.Solbevio.Presentation.View.CharacterSelect {

    [RequireComponent(typeof(Image))]
    public class ImageOnSelected : MonoBehaviour , IView {

        /// <summary>
        /// Handed to GetSelectedImageAsObservable together with PlayerOrder.
        /// </summary>
        public Sprite DefaultSprite;
        /// <summary>
        /// Which player's selection this Image follows; it defaults to 1.
        /// </summary>
        public int PlayerOrder = 1;

        private void Start() {
            
            this.GetPresenter<ILazyEventHookPresenter>().StartedAsObservable
                .Subscribe(_ => {

                    this.OnStarted();

                })
                .AddTo(this);

        }

        private void OnStarted() {
            
            this.GetPresenter<CharacterSelectPresenter>().GetSelectedImageAsObservable(this.PlayerOrder, this.DefaultSprite)
                .Subscribe(sprite => {

                    // Looks up the Image on each emission; RequireComponent makes sure one exists.
                    this.GetComponent<Image>().sprite = sprite;
                    
                })
                .AddTo(this);

        }

    }

}
