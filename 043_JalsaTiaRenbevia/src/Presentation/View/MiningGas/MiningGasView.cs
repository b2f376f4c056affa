/*
 * Plays the scene's sounds and hides the tap guide by listening to the presenter: the
 * AudioSource's own clip starts on the first picked cloud, a completion clip plays once all clouds
 * are picked, and the guide image is disabled on the first pick.
 */
using System.Collections.Generic;
using CAFU.Core.Presentation.View;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace JalsaTia.Renbevia.Presentation.View.MiningGas
{
    [RequireComponent(typeof(AudioSource))]
    public class MiningGasView : MonoBehaviour, IView
    {
        [SerializeField] private Image guideTapImage;
        [SerializeField] private AudioClip pickedAllGasClip;
        [SerializeField] private List<RectTransform> rifts;
        [SerializeField] private Image guideTap;
        private Image GuideTapImage => guideTapImage;
        private AudioClip PickedAllGasClip => pickedAllGasClip;
        private List<RectTransform> Rifts => rifts;
        private Image GuideTap => guideTap;

        private void Start()
        {
            // First with a predicate completes once the count first reaches one, so the clip is
            // started only once.
            this.GetPresenter().CountGasCloudPickedAsObservable()
                .First(x => x >= 1)
                .Subscribe(_ =>
                {
                    GetComponent<AudioSource>().Play();
                })
                .AddTo(this);

            this.GetPresenter().OnAllGasCloudPickedAsObservable()
                .Subscribe(_ =>
                {
                    GetComponent<AudioSource>().PlayOneShot(PickedAllGasClip);
                });
            
            this.GetPresenter().OnFirstPickGas()
                .Subscribe(_ =>
                {
                    GuideTap.enabled = false;
                });
        }
    }
}
