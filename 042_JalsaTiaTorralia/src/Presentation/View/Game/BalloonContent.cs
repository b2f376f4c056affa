/*
 * Fills a balloon's content once at Start, according to the serialized content type. For Image,
 * each active Image on this object and its children gets a sprite from its own
 * GetBalloonContentSprite call. For Text, the first child text shows the injected model's item
 * count. Inject must run before Start, since the Text branch reads the model.
 */
namespace JalsaTia.Torralia.Presentation.View.Game
{
    using System;
    using JalsaTia.Torralia.Application.Enumerate;
    using JalsaTia.Torralia.Domain.Model;
    using JalsaTia.Torralia.Presentation.Presenter;
    using CAFU.Core.Presentation.View;
    using TMPro;
    using UnityEngine;
    using UnityEngine.EventSystems;
    using UnityEngine.UI;

    public class BalloonContent : UIBehaviour, IInjectableView<IBalloonContentModel>
    {
        [SerializeField]
        private BalloonContentType contentType;

        IBalloonContentModel ContentModel;

        BalloonContentType ContentType => contentType;

        public void Inject(IBalloonContentModel model)
        {
            ContentModel = model;
        }

        protected override void Start()
        {
            base.Start();
            Initialize();
        }

        void Initialize()
        {
            // Any content type other than Image or Text throws ArgumentOutOfRangeException, so a
            // new enum value needs its own case here.
            switch (ContentType)
            {
                case BalloonContentType.Image:
                    Image[] images = GetComponentsInChildren<Image>();
                    foreach (Image image in images)
                    {
                        image.sprite = this.GetPresenter().GetBalloonContentSprite();
                    }
                    break;
                case BalloonContentType.Text:
                    TextMeshProUGUI text = GetComponentInChildren<TextMeshProUGUI>();
                    text.text = ContentModel.ItemCount.ToString();
                    break;
                default: throw new ArgumentOutOfRangeException();
            }
        }
    }
}
