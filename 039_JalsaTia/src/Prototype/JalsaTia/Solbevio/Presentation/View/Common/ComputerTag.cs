/*
 * Shows a computer-player marker for one play slot. After the lazy-event-hook start signal, it
 * hides the Image and then follows IsComputerAsObservable for PlayOrder.
 */
using CAFU.Core.Presentation.View;
using CAFU.LazyEventHook.Presentation.Presenter;
using JalsaTia.Solbevio.Presentation.Presenter;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Prototype.JalsaTia.Solbevio.Presentation.View.Common {

    [RequireComponent(typeof(Image))]
    public class ComputerTag : MonoBehaviour, IView {

        /// <summary>
        /// Slot index passed to IsComputerAsObservable and set in the inspector; it defaults to 0.
        /// </summary>
        public int PlayOrder;

        /// <summary>
        /// Looks up the Image on every access instead of caching it; RequireComponent makes sure
        /// one exists.
        /// </summary>
        private Image Image {

            get {

                return this.GetComponent<Image>();

            }

        }

        private void Start() {
            
            this.GetPresenter<ILazyEventHookPresenter>().StartedAsObservable
                .Subscribe(_ => {

                    this.OnStarted();

                })
                .AddTo(this);
            
        }

        private void OnStarted() {
            
            // Hidden first, so the tag stays off until the presenter reports this slot as a
            // computer.
            this.Image.enabled = false;
            
            // Each emission shows or hides the tag, so it follows later changes for this slot.
            this.GetPresenter<IPlayerPresenter>().IsComputerAsObservable(this.PlayOrder)
                .Subscribe(isCOM => {
                    this.Image.enabled = isCOM;
                })
                .AddTo(this);
            
        }

    }

}
