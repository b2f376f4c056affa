/*
 * Shows one pavilion from a serialized list as a tappable icon. The entity is picked at random
 * once in Start, so separate instances may show different pavilions. Start registers for event
 * activation, builds a sprite from the entity's small image texture and plays the Show animation.
 * On a click followed by one completed tap with sound, it forwards the entity's project name to
 * the presenter.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using CAFU.Core.Presentation.View;
using UnityModule;
using UniRx;
using UniRx.Triggers;
using ExtraLinq;
using JalsaTia.Top.Presentation.View.Main;
using JalsaTia.Top.Data.Entity.ScriptableObject;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Top.Utility;

namespace JalsaTia.Top.Presentation.View.Main
{
    public class PickupAppIcon : UIBehaviour, IButtonView
    {
        /// <summary>
        /// Trigger hash computed once and shared by all instances.
        /// </summary>
        static readonly int Show = Animator.StringToHash("Show");

        [SerializeField]
        List<PavilionEntity> pickupPavilionEntityList = null;

        protected override void Start()
        {
            // ActivateEventで再生制御する為、明示的にActionを登録しておく必要がある
            this.RegisterEventActivationHandler(true);

            var pickupPavilionEntity = pickupPavilionEntityList.Random();

            // Set Icon
            var texture = ((Data.Entity.IImageSubstanceEntity)pickupPavilionEntity.SmallImageEntity).Image;
            // Sprite covers the whole texture with a centered pivot of (0.5, 0.5).
            var sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), Vector2.one / 2);
            GetComponent<Image>().sprite = sprite;

            // Animation
            GetComponent<Animator>().SetTrigger(Show);

            // Tap
            this.OnPointerClickAsObservable()
                .SelectMany(_ => this.TapAsObservable(withSound: true).Take(1))
                .Subscribe(_ =>
                {
                    // Each click waits for exactly one tap before calling the presenter, so one
                    // click yields at most one call.
                    this.GetPresenter().OnTapPavilionBanner(pickupPavilionEntity.ProjectName);
                });
        }
    }
}
