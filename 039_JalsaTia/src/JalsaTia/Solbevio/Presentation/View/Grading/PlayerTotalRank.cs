/*
 * Sets a medal sprite for the total rank of the player at PlayOrder, subscribing after the
 * lazy-event hook start and updating the image on every rank the presenter emits.
 */
using UnityEngine;
using UnityEngine.UI;
using CAFU.Core.Presentation.View;
using JalsaTia.Solbevio.Presentation.Presenter;
using CAFU.LazyEventHook.Presentation.Presenter;
using UniRx;

namespace JalsaTia.Solbevio.Presentation.View.Grading
{
    [RequireComponent(typeof(Image))]
    public class PlayerTotalRank : MonoBehaviour, IView
    {
        public int PlayOrder = 0;
        public MedalSprites MedalSprites;

        /// <summary>
        /// Looked up with GetComponent on each access; RequireComponent keeps an Image on this
        /// object.
        /// </summary>
        private Image Image { get { return GetComponent<Image>(); } }

        void Start()
        {
            this.GetPresenter<ILazyEventHookPresenter>()
                .StartedAsObservable
                .Subscribe(it =>
                {
                    OnStarted();
                })
                .AddTo(this);
        }

        private void OnStarted()
        {
            this.GetPresenter<IPlayerItemPresenter>()
                .GetTotalRankAsObservable(PlayOrder)
                .Subscribe(rank =>
                {
                    // The mapping from rank to sprite is left to MedalSprites.
                    Image.sprite = MedalSprites.GetSprite(rank);
                })
                .AddTo(this);
        }
    }
}
