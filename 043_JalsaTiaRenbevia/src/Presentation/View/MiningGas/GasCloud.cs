/*
 * A tappable gas cloud: Inject gives it a model and a random left- or right-facing sprite, and the
 * first pointer down plays a tap sound, reports the pick to the presenter and asks the enclosing
 * GasTrack to carry the cloud to the pipe, after which the sprite turns to face left.
 */
using System.Collections.Generic;
using System.Linq;
using CAFU.Core.Presentation.View;
using CAFU.Timeline.Presentation.View;
using ExtraLinq;
using JalsaTia.Renbevia.Domain.Model;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.UI;

namespace JalsaTia.Renbevia.Presentation.View.MiningGas
{
    public class GasCloud : MonoBehaviour, IInjectableView<IGasCloudModel>
    {
        [SerializeField] private Image gasImage;
        [SerializeField] private AudioClip tapClip;
        private Image GasImage => gasImage;
        private AudioClip TapClip => tapClip;

        private IGasCloudModel GasCloudModel { get; set; }

        /// <summary>
        /// Must run before any tap, since the move callback reads GasCloudModel.
        /// </summary>
        public void Inject(IGasCloudModel model)
        {
            GasCloudModel = model;
            GasImage.sprite = GetImageStateWhenInit();
            GasImage.SetNativeSize();
        }

        private void Start()
        {
            GasImage.OnPointerDownAsObservable()
                .First()
                .Subscribe(_ =>
                {
                    DoWhenTapped();
                    MoveToPipe();
                })
                .AddTo(this);
        }

        private void DoWhenTapped()
        {
            GetComponent<AudioSource>().PlayOneShot(TapClip);
            this.GetPresenter().OnPickGas();
        }

        /// <summary>
        /// Needs a GasTrack on this object or one of its ancestors.
        /// </summary>
        private void MoveToPipe()
        {
            GetComponentInParent<GasTrack>().MoveToPosition(() =>
            {
                GasImage.sprite = GasCloudModel.DirectionLeftImage;
            });
        }

        /// <summary>
        /// Picks one of the two facings at random by shuffling and taking the first.
        /// </summary>
        private Sprite GetImageStateWhenInit()
        {
            List<Sprite> states = new List<Sprite>();
            states.Add(GasCloudModel.DirectionLeftImage);
            states.Add(GasCloudModel.DirectionRightImage);

            return states.AsEnumerable().Shuffle().First();
        }
    }
}
