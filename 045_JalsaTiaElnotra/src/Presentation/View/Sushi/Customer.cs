/*
 * Shows one customer. Start places the avatar, the order balloon and the collider by customer
 * index, applies the injected avatar sprites and hair colour, and shows the ordered sushi. When
 * this customer eats, the face turns to eating. After 0.5 s it smiles, a sound plays and the
 * balloon clears; after 1.5 s it returns to normal while a new order is shown. Inject must run
 * before Start.
 */
using System;
using CAFU.Core.Presentation.View;
using JalsaTia.Elnotra.Domain.Enumerates;
using JalsaTia.Elnotra.Domain.Model;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace JalsaTia.Elnotra.Presentation.View.Sushi
{
    public class Customer : MonoBehaviour, IInjectableView<ICustomerModel>
    {
        /// <summary>
        /// Slot x is offset + threshold × index: index 0 puts the avatar at -520, index 1 at 0 and
        /// index 2 at 520.
        /// </summary>
        private const float AVATAR_POSITION_X_OFFSET = -520;
        private const float AVATAR_POSITION_X_THRESHOLD = 520;

        /// <summary>
        /// Same step as the avatar but starting 250 units further right: index 0 puts the balloon
        /// at -270 and index 1 at 250.
        /// </summary>
        private const float BALLOON_POSITION_X_OFFSET = -270;
        private const float BALLOON_POSITION_X_THRESHOLD = 520;

        private const string ANIMATOR_TRIGGER_CLEAR = "Clear";
        private const string ANIMATOR_TRIGGER_SHOW = "Show";

        [SerializeField]
        private GameObject prefabAvatar;

        [SerializeField]
        private Image bodyImage;

        [SerializeField]
        private Image clothesImage;

        [SerializeField]
        private Image hairImage;

        [SerializeField]
        private Image hairAccessoryImage;

        [SerializeField]
        private Image faceImage;

        [SerializeField]
        private GameObject prefabBalloon;

        [SerializeField]
        private Image sushiImage;

        private GameObject PrefabAvatar => prefabAvatar;

        public Image BodyImage => bodyImage;

        public Image ClothesImage => clothesImage;

        public Image HairImage => hairImage;

        public Image AccessoryImage => hairAccessoryImage;

        public Image FaceImage => faceImage;

        private GameObject PrefabBalloon => prefabBalloon;

        public Image SushiImage => sushiImage;

        private ICustomerModel CustomerModel { get; set; }

        public void Inject(ICustomerModel model) => CustomerModel = model;

        private void Start()
        {
            PrefabAvatar.GetComponent<RectTransform>().anchoredPosition = new Vector2(AVATAR_POSITION_X_OFFSET + AVATAR_POSITION_X_THRESHOLD * (int)CustomerModel.CustomerType, 0);

            BodyImage.sprite = CustomerModel.AvatarModel.BodyImage;
            BodyImage.SetNativeSize();

            ClothesImage.sprite = CustomerModel.AvatarModel.ClothesImage;
            ClothesImage.SetNativeSize();

            HairImage.sprite = CustomerModel.AvatarModel.HairImage;
            HairImage.SetNativeSize();
            HairImage.color = CustomerModel.AvatarModel.HairColor;

            // Without an accessory the Image component is destroyed, so no Image without a sprite
            // is left, which Unity would draw as a solid rectangle.
            if (CustomerModel.AvatarModel.HasHairAccessory)
            {
                AccessoryImage.sprite = CustomerModel.AvatarModel.HairAccessoryImage;
                AccessoryImage.SetNativeSize();
            }
            else
            {
                Destroy(AccessoryImage);
            }

            FaceImage.sprite = CustomerModel.AvatarModel.FaceImageDictionary[AvatarFaceState.Normal];
            FaceImage.SetNativeSize();

            PrefabBalloon.GetComponent<RectTransform>().anchoredPosition = new Vector2(BALLOON_POSITION_X_OFFSET + BALLOON_POSITION_X_THRESHOLD * (int)CustomerModel.CustomerType, 20);

            SushiImage.sprite = CustomerModel.OrderSushiModel.SushiImage;
            SushiImage.SetNativeSize();

            var collider = GetComponent<Collider2D>();

            // The collider's x gets the same shift as the avatar and its y is kept, so the hit
            // area follows the customer's slot.
            collider.offset = new Vector2(
                AVATAR_POSITION_X_OFFSET + AVATAR_POSITION_X_THRESHOLD * (int)CustomerModel.CustomerType,
                collider.offset.y
            );

            // The subscription is made with this customer's index, so the handler reacts to the
            // eat signal for this slot.
            this.GetPresenter().OnEatSushiAsObservable((int)CustomerModel.CustomerType)
                .Subscribe(_ =>
                {
                    FaceImage.sprite = CustomerModel.AvatarModel.FaceImageDictionary[AvatarFaceState.Eating];
                    FaceImage.SetNativeSize();

                    // Both delays count from the same eat event: the smile comes at 500 ms and the
                    // reset at 1500 ms, so the smile shows for about one second.
                    Observable.Return(new object())
                        .Delay(TimeSpan.FromMilliseconds(500))
                        .Subscribe(__ =>
                        {
                            FaceImage.sprite = CustomerModel.AvatarModel.FaceImageDictionary[AvatarFaceState.Smile];

                            GetComponent<AudioSource>().Play();

                            PrefabBalloon.GetComponent<Animator>().SetTrigger(ANIMATOR_TRIGGER_CLEAR);
                        });

                    Observable.Return(new object())
                        .Delay(TimeSpan.FromMilliseconds(1500))
                        .Subscribe(__ =>
                        {
                            FaceImage.sprite = CustomerModel.AvatarModel.FaceImageDictionary[AvatarFaceState.Normal];

                            // The order is changed before the sprite is read, so the balloon shows
                            // whatever order the model holds after ReorderSushi.
                            this.GetPresenter().ReorderSushi(CustomerModel.CustomerType);

                            SushiImage.sprite = CustomerModel.OrderSushiModel.SushiImage;
                            SushiImage.SetNativeSize();

                            PrefabBalloon.GetComponent<Animator>().SetTrigger(ANIMATOR_TRIGGER_SHOW);
                        });
                });
        }

        /// <summary>
        /// The index is the numeric value of CustomerType, the same value used for placement and
        /// for the eat subscription.
        /// </summary>
        public int GetIndex() => (int)CustomerModel.CustomerType;
    }
}
