/*
 * Plays the father's support voice and Correct animation each time the presenter emits a support
 * event, at most once every two seconds.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Galrodex.Presentation.Presenter;
using UnityEngine;
using UniRx;

namespace JalsaTia.Galrodex.Presentation.View.Ziploc
{
    /// <summary>
    /// お父さん
    /// </summary>
    [RequireComponent(typeof(Animator))]
    [RequireComponent(typeof(AudioSource))]
    public class Father : MonoBehaviour, IView
    {
        /// <summary>
        /// Animator
        /// </summary>
        Animator Animator { get; set; }

        /// <summary>
        /// エフェクト音再生用のAudioSource
        /// </summary>
        AudioSource AudioSource { get; set; }

        /// <summary>
        /// Support時の最終時間
        /// </summary>
        float LastSupportTime { get; set; }

        /// <summary>
        /// Start
        /// </summary>
        void Start()
        {
            Animator = GetComponent<Animator>();
            AudioSource = GetComponent<AudioSource>();

            this.GetPresenter()
                .OnSupportAsObservable()
                .Subscribe(_ =>
                {
                    // 2秒毎にサポートを行う。アイテムの正解が短時間の間ｎ複数回行われた場合
                    if (Time.time - LastSupportTime >= 2f)
                    {
                        AudioSource.PlayOneShot(this.GetPresenter().GetSupportVoice());
                        Animator.SetTrigger("Correct");
                        LastSupportTime = Time.time;
                    }
                }).AddTo(this);
        }
    }
}
