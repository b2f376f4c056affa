/*
 * Acts as the drop zone for one tray, identified by its inspector index. 2D trigger enter and exit
 * report the tablet type of the arriving or leaving tablet button to the presenter, along with
 * this tray's index. The correct-fill and incorrect-fill signals for this tray each deliver an
 * audio clip, which is played on the tray's audio source.
 */
using System;
using CAFU.Core.Presentation.View.Extensions;
using UnityEngine;
using UnityEngine.EventSystems;
using UniRx;
using UniRx.Triggers;
using CAFU.Core.Presentation.View;

namespace JalsaTia.SolraRio.Presentation.View.DispenseTablet
{
    public class Tray : UIBehaviour, IView
    {
        [SerializeField]
        private int trayIndex;

        [SerializeField]
        private AudioSource audioSource;

        private int TrayIndex => this.trayIndex;

        private AudioSource AudioSource => this.audioSource;

        protected override void Start()
        {
            base.Start();
            StartObservingOnTriggerEnterExit();
            StartObservingOnTrayDrugFilled();
        }

        private void StartObservingOnTriggerEnterExit()
        {
            this.OnTriggerEnter2DAsObservable()
            .Subscribe(collider =>
            {
                // Colliding objects are expected to carry a ButtonTablet, which may be the plate,
                // sample or tray variant; its TabletType is the value the presenter receives.
                var tabletButton = collider.gameObject.GetComponent<ButtonTablet>();
                this.GetPresenter().DropTabletInTray(TrayIndex, tabletButton.TabletType);
            })
            .AddTo(this);

            this.OnTriggerExit2DAsObservable()
            .Subscribe(collider =>
            {
                var tabletButton = collider.gameObject.GetComponent<ButtonTablet>();
                this.GetPresenter().DropTabletOutFromTray(TrayIndex, tabletButton.TabletType);
            })
            .AddTo(this);
        }

        private void StartObservingOnTrayDrugFilled()
        {
            // The field trayIndex is passed directly here, while the trigger handlers use the
            // TrayIndex property; both read the same value.
            this.GetPresenter().OnTrayDrugCorrectFilledObservable(trayIndex)
            .Subscribe(PlayAudioClipForFilling);

            this.GetPresenter().OnTrayDrugIncorrectFilledObservable(trayIndex)
            .Subscribe(PlayAudioClipForFilling);
        }

        /// <summary>
        /// Setting the clip and then calling Play restarts the source, so a newer fill sound cuts
        /// off one that is still playing.
        /// </summary>
        private void PlayAudioClipForFilling(AudioClip audioClip)
        {
            AudioSource.clip = audioClip;
            AudioSource.Play();
        }
    }
}
