/*
 * Plays sound effects on a required AudioSource in response to two presenter events. When the
 * correct-placement count is a multiple of CountHouseToPlayVoice, it plays a clip picked at random
 * from HouseCorrectAudioClips. The half-set event plays a random ChangeLevelAudioClips clip after
 * a DELAY_PLAY_VOID (0.7 s) delay. Clips go through PlayOneShot, so a new clip plays alongside any
 * that is still sounding.
 */
using CAFU.Core.Presentation.View;
using ExtraLinq;
using JalsaTia.Renbevia.Presentation.Presenter;
using System;
using System.Collections.Generic;
using System.Linq;
using UniRx;
using UnityEngine;

namespace JalsaTia.Renbevia.Presentation.View.TransportGas
{
    /// <summary>
    /// 家に関するSEのビュー
    /// </summary>
    [RequireComponent(typeof(AudioSource))]
    public class HouseSE : MonoBehaviour, IView
    {
        /// <summary>
        ///     家を何軒置くたびにセリフを再生するか
        /// </summary>
        [SerializeField]
        private int countHouseToPlayVoice;
        
        /// <summary>
        ///     ランダムで選択される家を正しく置いた時の音の配列
        /// </summary>
        [SerializeField]
        private List<AudioClip> houseCorrectAudioClips;
        
        /// <summary>
        ///     ランダムで選択されるレベルが変わる時の音の配列
        /// </summary>
        [SerializeField]
        private List<AudioClip> changeLevelAudioClips;
        
        /// <summary>
        /// 家を何軒置くたびにセリフを再生するか
        /// </summary>
        private int CountHouseToPlayVoice => countHouseToPlayVoice;
        
        /// <summary>
        /// ランダムで選択される家を正しく置いた時の音の配列
        /// </summary>
        private List<AudioClip> HouseCorrectAudioClips => houseCorrectAudioClips;
        
        /// <summary>
        /// ランダムで選択されるレベルが変わる時の音の配列
        /// </summary>
        private List<AudioClip> ChangeLevelAudioClips => changeLevelAudioClips;

        /// <summary>
        ///     セットの半分の家を正しく置いてから音を再生するまでの遅延時間
        /// </summary>
        private const float DELAY_PLAY_VOID = 0.7f;

        /// <summary>
        /// Filled in Awake; RequireComponent ensures the GameObject has an AudioSource to find.
        /// </summary>
        private AudioSource AudioSource { get; set; }

        private void Awake()
        {
            AudioSource = GetComponent<AudioSource>();
        }
        
        /// <summary>
        /// With CountHouseToPlayVoice = 3, a clip plays at counts 3, 6, 9 and so on; a value of 0
        /// makes the integer modulo throw DivideByZeroException. GetRandomAudioClip takes the first
        /// item of a shuffled sequence of the list, so an empty list makes First throw
        /// InvalidOperationException.
        /// </summary>
        private void Start()
        {
            // 家を正しく置いた時
            this.GetPresenter()
                .CountHouseCorrectAsObservable()
                .Where(count => count % CountHouseToPlayVoice == 0)
                .Subscribe(_ => AudioSource.PlayOneShot(GetRandomAudioClip(HouseCorrectAudioClips)))
                .AddTo(this);

            // セットの半分の家を正しく置いた時
            this.GetPresenter()
                .OnCorrectHalfHousePerSetAsobservable()
                .Delay(TimeSpan.FromSeconds(DELAY_PLAY_VOID))
                .Subscribe(_ => AudioSource.PlayOneShot(GetRandomAudioClip(ChangeLevelAudioClips)))
                .AddTo(this);
        }

        /// <summary>
        ///     ランダムでAudioClipを取得する
        /// </summary>
        /// <param name="audioClips"></param>
        /// <returns></returns>
        private AudioClip GetRandomAudioClip(List<AudioClip> audioClips) =>
            audioClips.Shuffle().First();
    }
}
