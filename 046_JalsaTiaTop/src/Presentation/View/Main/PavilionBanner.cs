/*
 * Shows one pavilion banner whose project, position, scale, draw order and sprites come from an
 * injected model. It reports a tap after a pump animation ends. The small sprite shows first, and
 * the large sprite replaces it after a random delay. Both sprite textures are destroyed along with
 * the object.
 */
using System;
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Common.Projects.Application.Enumerates;
using JalsaTia.Top.Domain.Model;
using JalsaTia.Top.Utility;
using UniRx;
using UniRx.Triggers;
using UnityModule;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace JalsaTia.Top.Presentation.View.Main
{
    public class PavilionBanner : UIBehaviour, IButtonView, IInjectableView<IPavilionBannerModel>
    {
        //==================================
        // Variable
        //==================================
        [SerializeField] private ProjectName projectName = default;
        [SerializeField] private Image image = null;


        //==================================
        // Property method
        //==================================
        
        
        private ProjectName ProjectName => this.projectName;

        private Image Image => this.image;


        //==================================
        // Class method
        //==================================
        protected override void Start()
        {
            base.Start();
            this.RegisterEventActivationHandler();

            this.OnPointerClickAsObservable()
                .Where(_ => this.transform.GetSiblingIndex() == this.transform.parent.childCount - 1)
                .SelectMany(_ =>
                {
                    // Input is turned off through EventActivator while the animation plays, and
                    // this view does not turn it back on.
                    EventActivator.Instance.Deactivate();
                    this.Image.GetComponent<Animator>().SetTrigger("PumpWithSound");
                    // Take(1) ends the wait at the first animation end event, so each click
                    // reports once.
                    return this.Image.GetComponent<UnityModule.AnimationEventDispatcher.GeneralDispatcher>().OnDispatchEndAsObservable().Take(1);
                })
                .Subscribe(_ =>
                {
                    /***************************************/
                    // このバナーを押したことをFirebaseAnalyticsに送る
                    // 送るコードはプロジェクト名
                    /***************************************/
                    FirebaseAnalytics.Instance.LogEventTap("main", "pavilion_center_banner", this.ProjectName.ToString());
                    this.GetPresenter().OnTapPavilionBanner(this.ProjectName);
                });
        }

        public void Inject(IPavilionBannerModel model)
        {
            this.gameObject.name = model.Code;

            // This overrides the inspector value, so taps report the model's project.
            this.projectName = model.ProjectName;

            var rectTransform = this.GetComponent<RectTransform>();

            model.Position
                .Subscribe(x => { rectTransform.anchoredPosition = x; });
            model.Scale
                .Subscribe(x => { rectTransform.localScale = x; });
            model.SiblingIndex
                .Subscribe(x => { this.transform.SetSiblingIndex(x); });

            // Share lets both subscriptions below use a single subscription to the small sprite
            // stream.
            var smallSpriteObservable = model.SmallSpriteModel.SpriteObservable.Share();

            smallSpriteObservable
                .Subscribe(x =>
                {
                    this.Image.sprite = x;
                    this.GetComponent<CanvasGroup>().alpha = 1.0f;
                })
                .AddTo(this);

            // Take(1) counts the first small emission even if it is null, because the null filter
            // comes after Concat. The large stream is then subscribed after a random delay, for
            // example 0.4 seconds, so banners switch to their large sprites at different times.
            smallSpriteObservable
                .Take(1)
                .Delay(TimeSpan.FromSeconds(UnityEngine.Random.Range(0.0f, 1.0f)))
                .Concat(model.LargeSpriteModel.SpriteObservable)
                .Where(x => x != null)
                .Subscribe(x => { this.Image.sprite = x; })
                .AddTo(this);

            this.OnDestroyAsObservable()
                .Subscribe(_ =>
                {
                    var smallSprite = model.SmallSpriteModel.SpriteObservable.Value;
                    if (smallSprite != null)
                    {
                        UnityEngine.Object.Destroy(smallSprite.texture);
                    }
                    var largeSprite = model.LargeSpriteModel.SpriteObservable.Value;
                    if (largeSprite != null)
                    {
                        UnityEngine.Object.Destroy(largeSprite.texture);
                    }
                    // Destroys the sprite object that was assigned last, after the textures of
                    // both current model sprites.
                    UnityEngine.Object.Destroy(this.Image.sprite);
                    this.Image.sprite = null;
                });
        }
    }
}
