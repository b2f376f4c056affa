/*
 * Draws one customer avatar on the result screen from an injected ICustomerModel. Customers
 * creates one of these per model through AddChildView with that model. Start reads CustomerModel,
 * so Inject must have run before Start. Start places the avatar by customer type, fills each
 * sprite layer from the avatar model at native size, and binds this object's Animator to the
 * matching track of the Show timeline.
 */
using CAFU.Core.Presentation.View;
using UnityEngine;
using JalsaTia.Elnotra.Domain.Model;
using UnityEngine.UI;
using JalsaTia.Elnotra.Domain.Enumerates;
using JalsaTia.Elnotra.Data.Entity;
using CAFU.Timeline.Presentation.Presenter;

namespace JalsaTia.Elnotra.Presentation.View.Result
{
    public class Customer : MonoBehaviour, IInjectableView<ICustomerModel>
    {
        private const float AVATAR_POSITION_X_OFFSET = 210f;
        /// <summary>
        /// Avatars sit 330 units apart starting at x = 210, one slot per CustomerType value.
        /// </summary>
        private const float AVATAR_POSITION_X_THRESHOLD = 330f;

        [SerializeField]
        private GameObject prefabAvatar;
        private GameObject PrefabAvatar { get { return prefabAvatar; } }

        [SerializeField]
        private Image bodyImage;
        public Image BodyImage { get { return bodyImage; } }

        [SerializeField]
        private Image clothesImage;
        public Image ClothesImage { get { return clothesImage; } }

        [SerializeField]
        private Image hairImage;
        public Image HairImage { get { return hairImage; } }

        [SerializeField]
        private Image hairAccessoryImage;
        public Image AccessoryImage { get { return hairAccessoryImage; } }

        [SerializeField]
        private Image faceImage;
        public Image FaceImage { get { return faceImage; } }

        private ICustomerModel CustomerModel
        {
            get;
            set;
        }

        public void Inject(ICustomerModel model)
        {
            this.CustomerModel = model;
        }

        private void Start()
        {
            // For a CustomerType cast to 2, the avatar goes to x = 210 + 330 × 2 = 870, with y
            // fixed at 0.
            PrefabAvatar.GetComponent<RectTransform>().anchoredPosition = new Vector2(AVATAR_POSITION_X_OFFSET + AVATAR_POSITION_X_THRESHOLD * (int)CustomerModel.CustomerType, 0);

            this.BodyImage.sprite = CustomerModel.AvatarModel.BodyImage;
            this.BodyImage.SetNativeSize();

            this.ClothesImage.sprite = CustomerModel.AvatarModel.ClothesImage;
            this.ClothesImage.SetNativeSize();

            this.HairImage.sprite = CustomerModel.AvatarModel.HairImage;
            this.HairImage.SetNativeSize();
            // Hair is tinted with the model's color on top of its sprite.
            this.HairImage.color = CustomerModel.AvatarModel.HairColor;

            if (CustomerModel.AvatarModel.HasHairAccessory)
            {
                this.AccessoryImage.sprite = CustomerModel.AvatarModel.HairAccessoryImage;
                this.AccessoryImage.SetNativeSize();
            }
            else
            {
                // Destroy on a component removes only that Image, not its GameObject.
                Destroy(this.AccessoryImage);
            }

            // The face starts in the Normal state; the dictionary indexer throws if that key is
            // missing.
            this.FaceImage.sprite = CustomerModel.AvatarModel.FaceImageDictionary[AvatarFaceState.Normal];
            this.FaceImage.SetNativeSize();

            // 要素を差し替え
            this.GetPresenter().SetGenericBindingByPlayableAssetName(TimelineName.Result.Show, "ShowCustomer" + (int)CustomerModel.CustomerType, GetComponent<Animator>());
        }
    }
}
