/*
 * Builds the horizontally scrolling area of app icon blocks and snaps its scroll position as the
 * presenter directs. When the block list loads, it sizes itself and adds one block per item. It
 * reports the scroll position at drag start and drag end, and tweens to the position the presenter
 * sends back. All subscriptions are made before OnStartZennoVikAppIconBlocks is called.
 */
using System.Linq;
using CAFU.Core.Presentation.View;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.UI;

namespace JalsaTia.Top.Presentation.View.Main
{
    public class ZennoVikAppIconBlocks : MonoBehaviour, IView
    {
        //==================================
        // Variable
        //==================================
        [SerializeField] private ZennoVikAppIconBlock zennoVikAppIconBlockPrefab = null;


        //==================================
        // Property method
        //==================================


        private ZennoVikAppIconBlock ZennoVikAppIconBlockPrefab => this.zennoVikAppIconBlockPrefab;


        //==================================
        // Class method
        //==================================

        private void Start()
        {
            this.GetPresenter().OnLoadZennoVikAppBlockListAsObservable
                .Subscribe(model =>
                {
                    // Width is the parent's width times the block count; for example, a parent 300
                    // wide with 3 blocks gives 900.
                    this.GetComponent<RectTransform>().sizeDelta =
                        new Vector2(
                            this.transform.parent.GetComponent<RectTransform>().rect.width * model.Count,
                            this.transform.parent.GetComponent<RectTransform>().rect.height);
                    model.ToList()
                        .ForEach(x => { this.transform.AddChildView(this.ZennoVikAppIconBlockPrefab, x); });
                });

            // The drag and snap streams use the ScrollRect on this object or on one of its
            // parents.
            var scrollRect = this.GetComponentInParent<ScrollRect>();

            scrollRect
                .OnBeginDragAsObservable()
                .Subscribe(_ => { this.GetPresenter().OnBeginScrollZennoVikApps(scrollRect.normalizedPosition); });

            scrollRect
                .OnEndDragAsObservable()
                .Subscribe(_ => { this.GetPresenter().OnEndScrollZennoVikApps(scrollRect.normalizedPosition); });

            // Each snap tweens x from the current position with InOutSine over
            // ZennoVikAppScrollDuration and turns input back on through EventActivator when the
            // tween ends. Every step sets y to 0.
            this.GetPresenter().OnSnapZennoVikAppsAsObservable
                .SelectMany(calculatedNormalizedPosition => UniRx.ObservableTween.Tween(
                    scrollRect.normalizedPosition.x,
                    calculatedNormalizedPosition.x,
                    Application.Constant.ZennoVikAppScrollDuration,
                    UniRx.ObservableTween.EaseType.InOutSine,
                    UniRx.ObservableTween.LoopType.Once,
                    () => { UnityModule.EventActivator.Instance.Activate(); }))
                .Subscribe(x => { scrollRect.normalizedPosition = new Vector2(x, 0.0f); });

            this.GetPresenter().OnStartZennoVikAppIconBlocks();
        }
    }
}
