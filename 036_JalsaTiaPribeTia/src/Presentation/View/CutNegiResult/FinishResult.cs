/*
 * Shows a black backdrop and plays an audio clip once the result presenter signals that the result
 * has finished. Start caches the required Image and AudioSource and hides the backdrop. It then
 * reacts only to the first finish signal, and the subscription ends with this component.
 */
using CAFU.Core.Presentation.View;
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace JalsaTia.PribeTia.Presentation.View.CutNegiResult
{
    /// <summary>
    /// ネギ結果表示フィニッシュリザルトビュー
    /// </summary>
    [RequireComponent(typeof(Image))]
    [RequireComponent(typeof(AudioSource))]
    public class FinishResult : UIBehaviour, IView
    {
        /// <summary>
        /// 黒幕
        /// </summary>
        private Image _background;

        /// <summary>
        /// 企画調整音声
        /// </summary>
        private AudioSource _adVoice;

        #region Properties
        private Image Background =>
            _background;

        private AudioSource AdVoice =>
            _adVoice;
        #endregion

        protected override void Start()
        {
            base.Start();

            _background = this.GetComponent<Image>();
            _adVoice = this.GetComponent<AudioSource>();
            // The backdrop starts hidden, so it appears only when the finish signal arrives.
            Background.enabled = false;

            this.GetPresenter()
                .OnFinishResultAsObservable()
                .Take(1) // 1発のみ
                .Subscribe(_ =>
                {
                    Background.enabled = true;
                    AdVoice.Play();
                })
                .AddTo(this);
        }
    }
}
