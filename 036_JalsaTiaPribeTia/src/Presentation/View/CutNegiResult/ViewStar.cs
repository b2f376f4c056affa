/*
 * Plays the star's sound and fades its image in when ViewStars calls OnStart. From then on AlphaIn
 * raises the alpha by 0.05 every frame, so going from 0 to full opacity takes 20 frames. The
 * per-frame subscription runs until the object is destroyed.
 */
using CAFU.Core.Presentation.View;
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UniRx.Triggers;

namespace JalsaTia.PribeTia.Presentation.View.CutNegiResult
{
    /// <summary>
    /// 星演出ビュー
    /// </summary>
    public class ViewStar : UIBehaviour, IView
    {
        /// <summary>
        /// オーディオソース
        /// </summary>
        [SerializeField] private AudioSource audioSource;

        /// <summary>
        /// 星画像
        /// </summary>
        [SerializeField] private Image starImage;

        public void OnStart()
        {
            audioSource.Play();
            
            this.UpdateAsObservable()
                .Subscribe(_ => { AlphaIn(); })
                .AddTo(gameObject);
        }

        private void AlphaIn()
        {
            Color color = starImage.color;
            color.a += 0.05f;
            starImage.color = color;
        }
    }
}
