/*
 * Represents one drop-target house in the transport game. Inject supplies its model and hollow
 * sprite. Start listens for drops and for the presenter's signal that this house got the correct
 * tank. A drop renders a random seated avatar, then asks the presenter whether the tank type fits
 * this house, and either reports the drop or plays the incorrect animation. The correct-tank
 * signal swaps in the filled sprite, shows the gas image, counts the house and plays the correct
 * animation.
 */
using CAFU.Core.Presentation.View;
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Domain.Model;
using JalsaTia.Common.Avatar.Application.Enumerate;
using JalsaTia.Common.Avatar.Domain.Filter;
using JalsaTia.Common.Avatar.Domain.Filter.Generator;
using JalsaTia.Common.Avatar.Domain.Model;
using JalsaTia.Common.Avatar.Presentation.Presenter;
using JalsaTia.Common.Avatar.Presentation.View;
using JalsaTia.Renbevia.Application.Enumerates;
using JalsaTia.Renbevia.Domain.Model;
using JalsaTia.Renbevia.Presentation.Presenter;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UniRx;
using UniRx.Triggers;

namespace JalsaTia.Renbevia.Presentation.View.TransportGas
{
    [RequireComponent(typeof(Image))]
    public class House : UIBehaviour, IInjectableView<IHouseModel>
    {
        /// <summary>
        /// Trigger hashes are computed once. The strings must match the Animator parameter names,
        /// including the capital C in InCorrect.
        /// </summary>
        private static readonly int CorrectAnimationHash = Animator.StringToHash("Correct");
        private static readonly int IncorrectAnimationHash = Animator.StringToHash("InCorrect");
        
        [SerializeField] private GameObject gasOneImage;
        [SerializeField]
        private SimpleAvatarRenderer AvatarRenderer;

        private Animator Animator { get; set; }
        private GameObject GasOneImage => gasOneImage;
        private Image HouseImage { get; set; }
        private IHouseModel HouseModel { get; set; }

        /// <summary>
        /// Uses HouseImage from Awake, so it must run after Awake. Start also needs HouseModel to
        /// be set, since it subscribes with it.
        /// </summary>
        public void Inject(IHouseModel model)
        {
            HouseModel = model;
            HouseImage.sprite = HouseModel.HouseHollowImage;
            HouseImage.SetNativeSize();
        }

        protected override void Awake()
        {
            base.Awake();
            HouseImage = GetComponent<Image>();
            Animator = GetComponent<Animator>();
        }

        protected override void Start()
        {
            base.Start();
            
            this.OnDropAsObservable().Subscribe(OnDrop).AddTo(this);

            this.GetPresenter().OnDragCorrectGasTankAsObservable(HouseModel).Subscribe(_ =>
            {
                // Turning off raycasts on the image stops this house from receiving further drops
                // once it is filled.
                HouseImage.raycastTarget = false;
                HouseImage.sprite = HouseModel.HouseCorrectImage;
                HouseImage.SetNativeSize();

                GasOneImage.SetActive(true);
                
                this.GetPresenter().IncreaseHouseCorrect();
                
                Animator.SetTrigger(CorrectAnimationHash);
                
            }).AddTo(this);
           
        }

        private void OnDrop(PointerEventData pointer)
        {
            // Runs for every drop, before the tank check, so even dropping a non-tank object
            // redraws the avatar.
            RenderAvatar();
            
            var gameObject = pointer.pointerDrag.gameObject;

            var gasTank = gameObject.GetComponent<GasTank>();
            if (gasTank == null)
            {
                return;
            }
            
            if (IsCorrect(gasTank.GasTankType))
            {
                // Only reports the drop. The visual change is not made here but in the handler
                // subscribed in Start.
                this.GetPresenter().DroppedGasTank(HouseModel);
            }
            else
            {
                InCorrect();
            }
        }

        private bool IsCorrect(GasTankType gasTankType)
        {
            return this.GetPresenter().IsCorrect(gasTankType, HouseModel);
        }
        
        private void InCorrect()
        {
            Animator.SetTrigger(IncorrectAnimationHash);
        }
        
        private void RenderAvatar()
        {
            AvatarPartsPoolModel partsModel = this.GetPresenter<IAvatarPartsPresenter>().GetAvatarParts();
            // Narrows the pooled avatar parts to a sitting pose, then by gender, body, face and
            // hair, before picking a random combination and assembling it.
            AvatarModel avatarModel = partsModel
                .Filter(new PoseFilter(PoseType.Sitting))
                .Filter(new GenderFilter())
                .Filter(new BodyFilterGenerator())
                .Filter(new FaceFilterGenerator())
                .Filter(new HairFilterGenerator())
                .Randomize()
                .Assembly();
            AvatarRenderer.Render(avatarModel, FaceType.Happy);
        }
    }
}
