/*
 * Animates the parts of one order onto its tray. The noodle image slides from a start point chosen
 * by size and shrinks, the plate drops in from a fixed point, and side items are pulled into
 * numbered slots. Each animation runs through Mover, an eased 0-to-1 tween, and when it completes
 * it plays the target's sound and reports the next order state to the presenter. A side item with
 * no stock shows a guide and resumes once stock becomes nonzero. SideMenuIndex counts the filled
 * slots, so side items fill SideMenuSpaces in the order they arrive.
 */
using CAFU.Core.Presentation.View;
using System;
using System.Collections.Generic;
using System.Linq;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using JalsaTia.PribeTia.Application.Enumerate;
using JalsaTia.Common.Button.Presentation.View;
using static JalsaTia.PribeTia.Domain.UseCase.SideMenuUseCase;

namespace JalsaTia.PribeTia.Presentation.View.Udon
{
    public class OrderMenu : MonoBehaviour, IView
    {
        [SerializeField]
        private Image udonImage = default;
        [SerializeField]
        private Image plateImage = default;
        [SerializeField]
        private Transform[] sideMenuSpaces = default;

        /// <summary>
        /// Start position for each UdonSize; SetUdonImage falls back to Vector2.zero for a size
        /// missing from either table.
        /// </summary>
        private readonly Dictionary<UdonSize, Vector2> DIC_UDON_FROM_POS = new Dictionary<UdonSize, Vector2>()
        {
            { UdonSize.Normal, new Vector2( -220, -195 ) },
            { UdonSize.Large, new Vector2( 5, -195 ) },
            { UdonSize.Kamaage, new Vector2( 240, -195 ) }
        };
        /// <summary>
        /// End positions; for example, Large moves from (5, -195) to (0, 40) while its scale eases
        /// from 1 to 0.85.
        /// </summary>
        private readonly Dictionary<UdonSize, Vector2> DIC_UDON_TO_POS = new Dictionary<UdonSize, Vector2>()
        {
            { UdonSize.Normal, new Vector2( 0, 22.5f ) },
            { UdonSize.Large, new Vector2( 0, 40 ) },
            { UdonSize.Kamaage, new Vector2( 0, 45 ) }
        };

        /// <summary>
        /// Fixed start point for the plate; its end point is wherever the plate sits when
        /// SetPlateImage is called.
        /// </summary>
        private readonly Vector2 DISHES_POS = new Vector2(60, -190);
        /// <summary>
        /// Duration in seconds of every tween started by Mover.
        /// </summary>
        private readonly float MENU_GET_TIME = 0.7f;
        /// <summary>
        /// Seconds between a matching side item target arriving and it being taken.
        /// </summary>
        private readonly float DELAY_TIME = 0.2f;

        private Image UdonImage => udonImage;
        private Image PlateImage => plateImage;
        private Transform[] SideMenuSpaces => sideMenuSpaces;
        
        /// <summary>
        /// Next free slot in SideMenuSpaces; it advances only when a side item finishes arriving
        /// and is never reset here.
        /// </summary>
        private int SideMenuIndex { get; set; }

        /// <summary>
        /// Holds the subscription of the most recently started tween.
        /// </summary>
        private IDisposable MoveTweenStream { get; set; }

        public void SetUdonImage(int orderIndex, Sprite sprite, UdonSize udonSize)
        {
            var fromPos = DIC_UDON_FROM_POS.ContainsKey(udonSize) ? DIC_UDON_FROM_POS[udonSize] : Vector2.zero;
            var toPos = DIC_UDON_TO_POS.ContainsKey(udonSize) ? DIC_UDON_TO_POS[udonSize] : Vector2.zero;

            var rect = UdonImage.GetComponent<RectTransform>();
            
            // Resetting position and scale first makes a reused image restart from its size's
            // start point at full scale.
            rect.anchoredPosition = fromPos;
            UdonImage.transform.localScale = Vector3.one;

            // The start notice goes out before the tween, and the matching end notice only goes
            // out in the completion callback.
            this.GetPresenter().PushOrderUdonGetStart(udonSize);

            // Sizes the image to the sprite's texture so that each sprite keeps its pixel
            // dimensions.
            UdonImage.GetComponent<RectTransform>().sizeDelta = new Vector2(sprite.texture.width, sprite.texture.height);
            UdonImage.sprite = sprite;
            UdonImage.color = Color.white;
            
            Mover(MENU_GET_TIME, (v) => 
            {
                rect.anchoredPosition = Vector2.Lerp(fromPos, toPos, v);
                UdonImage.transform.localScale = Vector3.one * Mathf.Lerp(1 , 0.85f, v);
            }, () => 
            {
                // On completion the sound plays, the order moves to UdonOrderEnd, and then the end
                // notice is sent.
                UdonImage.GetComponent<AudioSource>().Play();
                this.GetPresenter().UpdateOrder(orderIndex, OrderState.UdonOrderEnd);
                this.GetPresenter().PushOrderUdonGetEnd(udonSize);
            });
        }

        public void SetPlateImage(int orderIndex)
        {
            var rect = PlateImage.GetComponent<RectTransform>();
            // Captures the laid-out position as the destination before it is overwritten; the
            // plate then goes from (60, -190) at scale 1.2 back to that position at scale 1.
            var plateToPos = rect.anchoredPosition;
            rect.anchoredPosition = DISHES_POS;
            PlateImage.transform.localScale = Vector3.one * 1.2f;
            PlateImage.color = Color.white;
            
            Mover(MENU_GET_TIME, (v) => 
            {
                rect.anchoredPosition = Vector2.Lerp(DISHES_POS, plateToPos, v);
                PlateImage.transform.localScale = Vector3.one * Mathf.Lerp(1.2f , 1, v);
            }, () => 
            {
                PlateImage.GetComponent<AudioSource>().Play();
                this.GetPresenter().UpdateOrder(orderIndex, OrderState.DishesEnd);
            });
        }

        public void SetSideMenuImage(int orderIndex, OrderState nextState, Application.Enumerate.SideMenu sideMenu, Action action)
        {
            // With stock of one or more the item is taken at once. Otherwise the caller's action
            // runs, a guide is shown, and the order waits for the first stock value after the
            // leading zeros. That wait is tied to this GameObject.
            var count = this.GetPresenter().GetSideMenuStockCount(sideMenu);

            if(count >= 1)
            {
                PushOrderSideMenu(orderIndex, nextState, sideMenu);
            }
            else
            {
                action();
                this.GetPresenter().PushGuideSideMenu(true, sideMenu);

                this.GetPresenter().OnSideMenuStockAsObservable(sideMenu)
                .SkipWhile(x => x == 0)
                .First()
                .Subscribe(_ => 
                {
                    this.GetPresenter().PushGuideSideMenu(false, sideMenu);
                    PushOrderSideMenu(orderIndex, nextState, sideMenu);
                })
                .AddTo(this.gameObject);
            }
        }

        private void PushOrderSideMenu(int orderIndex, OrderState nextState, Application.Enumerate.SideMenu sideMenu)
        {
            // Only the first target for this side item is taken, after DELAY_TIME. Stock drops by
            // one at that moment, not when the animation ends.
            this.GetPresenter().OnOrderSideMenuTargetAsObservable()
                .Where(a => a.sideMenu == sideMenu)
                .Take(1)
                .Delay(TimeSpan.FromSeconds(DELAY_TIME))
                .Subscribe((SideMenuTarget _) => 
                {
                    this.GetPresenter().MinusSideMenuStock(sideMenu);
                    // SetParent keeps the world position by default, so the localPosition read
                    // next is the target's place in slot space, and the tween pulls it to the slot
                    // origin.
                    _.transform.SetParent(SideMenuSpaces[SideMenuIndex]);
                    var sideMenuFromPos = _.transform.localPosition;
                    Mover(MENU_GET_TIME, (v) => 
                    {
                        _.transform.localPosition = Vector3.Lerp(sideMenuFromPos, Vector3.zero, v);
                        _.transform.localScale = Vector3.one * Mathf.Lerp(1 , 0.8f, v);
                    }, () => 
                    {
                        SideMenuSpaces[SideMenuIndex].GetComponent<AudioSource>().Play();
                        // Incremented after the sound so that the sound comes from the slot that
                        // was just filled.
                        SideMenuIndex ++;
                        this.GetPresenter().UpdateOrder(orderIndex, nextState);
                    });
                    return;
                })
                .AddTo(this);

            // The clone is requested after the subscription above, so the target it produces can
            // be caught.
            this.GetPresenter().PushOrderSideMenuClone(sideMenu);
        }

        private void Mover(float time, Action<float> processAction, Action endAction)
        {
            // Tweens from 0 to 1 over the given time with EaseInOutQuad and no loop; processAction
            // gets each eased value and endAction runs at completion.
            MoveTweenStream = ObservableTween.Tween( () =>  0f, () => 1f, () => time, ObservableTween.EaseType.EaseInOutQuad, ObservableTween.LoopType.None, () => endAction())
                .Subscribe((v) => processAction(v));
        }
    }
}
