/*
 * Builds the horizontal pavilion banner strip and drives its scrolling through the presenter. On
 * Start it spawns one banner per model from the presenter's load stream. It then tweens the
 * ScrollRect's horizontal normalized position toward each target the presenter requests, and
 * switches between Analogue and Snap modes as drags begin and end. Sound plays on every index
 * change while the user scrolls by hand, and once motion stops after a Digital move.
 * OnStartPavilions is called only after every subscription is in place.
 */
using System.Linq;
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UniRx;
using UniRx.Triggers;
using CAFU.Core.Presentation.View;
using JalsaTia.Top.Presentation.View.Main;
using JalsaTia.Top.Application.Enumerate;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Top.Utility;

namespace JalsaTia.Top.Presentation.View.Main
{
    public class PavilionBanners : MonoBehaviour, IView
    {
        /// <summary>
        /// Prefab instantiated once per pavilion model under this transform by AddChildView.
        /// </summary>
        [SerializeField]
        PavilionBanner pavilionBannerPrefab = null;
        PavilionBanner PavilionBannerPrefab => pavilionBannerPrefab;

        /// <summary>
        /// Its horizontal normalizedPosition is tweened by the presenter's targets, and its drag
        /// events and velocity decide the scroll mode.
        /// </summary>
        [SerializeField]
        ScrollRect scrollRect = null;
        ScrollRect ScrollRect => scrollRect;

        /// <summary>
        /// Seconds for a tween across the full 0–1 range; the actual duration scales with distance,
        /// e.g. moving from 0.2 to 0.7 takes 1.0 * 0.5 = 0.5 s. A running tween ends early when the
        /// presenter's cancel stream fires, and the Y position is forced to 0 on every step. Snap
        /// mode eases with OutSine, any other mode moves linearly.
        /// </summary>
        const float MoveDuration = 1.0f;

        /// <summary>
        /// If the fling is cut short by a pointer down, the stream completes empty, FirstOrDefault
        /// emits its default value, and the snap below runs at once.
        /// </summary>
        void Start()
        {
            // Audio Referance
            var audioSource = GetComponent<AudioSource>();

            // Load Pavilion Banners
            this.GetPresenter().OnLoadPavilionListAsObservable.Subscribe(model =>
                model.ToList().ForEach(x =>
                    transform.AddChildView(PavilionBannerPrefab, x)
                )
            );


            // ScrollRect References
            this.GetPresenter().OnChangePavilionsNextScrollPositionAsObservable.SelectMany(x =>
                ObservableTween.Tween(
                    ScrollRect.normalizedPosition.x,
                    x,
                    MoveDuration * Mathf.Abs(x - ScrollRect.normalizedPosition.x),
                    this.GetPresenter().CurrentPavilionScrollMode == PavilionScrollMode.Snap
                        ? UniRx.ObservableTween.EaseType.OutSine
                        : UniRx.ObservableTween.EaseType.Linear
                )
                .TakeUntil(this.GetPresenter().OnCancelScrollPavilionsAsObservable)
            )
            .Subscribe(x => ScrollRect.normalizedPosition = new Vector2(x, 0));

            // Subscribe Scroll
            ScrollRect
                .OnBeginDragAsObservable()
                .Subscribe(_ =>
                    this.GetPresenter().ChangePavilionScrollMode(PavilionScrollMode.Analogue)
                );

            // After a drag ends, wait until the fling slows below 500 units per second, then snap;
            // a new pointer down before that ends the wait early and snaps at once.
            ScrollRect
                .OnEndDragAsObservable()
                .SelectMany(_ =>
                    ScrollRect
                        .ObserveEveryValueChanged(x => x.velocity.magnitude)
                        .TakeUntil(ScrollRect.OnPointerDownAsObservable())
                        .Where(x => x < 500)
                        .FirstOrDefault()
                )
                .Subscribe(_ =>
                {
                    // The mode is set to Snap first, so a tween created from the snap request
                    // reads Snap and eases with OutSine.
                    this.GetPresenter().ChangePavilionScrollMode(PavilionScrollMode.Snap);
                    // Passes the velocity at this moment: below 500 in magnitude, or whatever
                    // remained when a pointer down interrupted the wait.
                    this.GetPresenter().SnapPavilionBanners(ScrollRect.velocity);

                    // ドラッグ終了後の一定値以下の速度になったら、ドラッグ開始用処理を解除する
                    UnityEngine.Object.Destroy(ScrollRect.GetComponent<ObservablePointerDownTrigger>());
                });

            // スクロールしている場合は、Indexが変わったタイミングでサウンドを再生する
            this.GetPresenter().OnChangePavilionScrollModeAsObservable
                .Where(x => x == PavilionScrollMode.Analogue)
                .SelectMany(_ =>
                    this.GetPresenter().OnChangeScrollIndexAsObservable
                        .TakeUntil(this.GetPresenter().OnChangePavilionScrollModeAsObservable.Where(x => x != PavilionScrollMode.Analogue))
                )
                .Subscribe(_ =>
                {
                    // Runs for each index change while in Analogue mode; the inner stream ends as
                    // soon as the mode changes to anything else.
                    FirebaseAnalytics<Utility.FirebaseAnalytics>.Instance.LogEventTap("main", "scroll_move_pavilion_banners");
                    audioSource.Play();
                });

            // 押下した場合は、他のコンテンツをタップされたり移動したのと同じサウンドを再生する
            this.GetPresenter().OnChangePavilionScrollModeAsObservable
                .Where(x => x == PavilionScrollMode.Digital)
                .SelectMany(_ =>
                    ScrollRect
                        .ObserveEveryValueChanged(x => Mathf.Approximately(x.velocity.magnitude, 0))
                        .Where(x => x == true)
                        .Take(1)
                )
                .Subscribe(_ => audioSource.Play());


            // Called last, after every subscription above is in place.
            this.GetPresenter().OnStartPavilions();
        }
    }
}
