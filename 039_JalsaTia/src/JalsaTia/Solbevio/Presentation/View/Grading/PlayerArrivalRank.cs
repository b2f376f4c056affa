/*
 * Shows the arrival rank of the player at the configured play order as a sprite. It subscribes
 * only after the lazy-event hook presenter reports its start, and then resizes the image to fit
 * the sprite.
 */
using UnityEngine;
using UnityEngine.UI;
using CAFU.Core.Presentation.View;
using CAFU.LazyEventHook.Presentation.Presenter;
using UniRx;
using JalsaTia.Solbevio.Presentation.Presenter;

namespace JalsaTia.Solbevio.Presentation.View.Grading
{
    [RequireComponent(typeof(Image))]
    public class PlayerArrivalRank : MonoBehaviour, IView
    {
        [SerializeField] private Sprite[] rankSprites;
        /// <summary>
        /// Player position passed to the presenter to pick whose rank is shown.
        /// </summary>
        [SerializeField] private int playOrder;

        private Sprite[] RankSprites { get { return rankSprites; } }
        private int PlayOrder { get { return playOrder; } }
        private Image Image { get; set; }

        void Start()
        {
            Image = GetComponent<Image>();
            this.GetPresenter<ILazyEventHookPresenter>()
                .StartedAsObservable
                .Subscribe(_ =>
                {
                    OnStarted();
                })
                .AddTo(this);
        }

        private void OnStarted()
        {
            this.GetPresenter<IPlayerItemPresenter>()
                .GetArrivalRankAsObservable(PlayOrder)
                .Subscribe(Render)
                .AddTo(this);
        }

        private void Render(int rank)
        {
            // Ranks are 1-based: rank 1 uses the first sprite and rank 3 the third, so the array
            // needs as many entries as the highest rank.
            Image.sprite = rankSprites[rank - 1];
            Image.SetNativeSize();
        }
    }
}
