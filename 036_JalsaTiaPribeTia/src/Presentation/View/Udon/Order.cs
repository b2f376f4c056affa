/*
 * Shows one customer order in the Udon scene: a random avatar, the ordered udon icons and voice,
 * side-menu balloons, and popups for correct and incorrect judgments. Inject receives the order
 * model, renders the avatar and subscribes one handler for each OrderState from the presenter, so
 * the presenter drives the order's progress and this view reacts to it. Handlers are ignored while
 * the game is paused. When the order reaches End, it plays a sound, adds one to the score and
 * destroys its object once the sound ends.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Avatar.Domain.Filter.Generator;
using JalsaTia.Common.Avatar.Domain.Model;
using JalsaTia.Common.Avatar.Presentation.Presenter;
using JalsaTia.PribeTia.Application.Enumerate;
using JalsaTia.PribeTia.Domain.Model;
using JalsaTia.PribeTia.Presentation.Presenter;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace JalsaTia.PribeTia.Presentation.View.Udon {
    /// <summary>
    /// Both components are fetched in Inject. OrderMove is set up with the order index, and
    /// OrderMenu draws the udon, plate and side-menu images.
    /// </summary>
    [RequireComponent(typeof(OrderMove))]
    [RequireComponent(typeof(OrderMenu))]
    public class Order : MonoBehaviour, IView, IInjectableView<IOrderModel> {
        #region Variable

        [SerializeField] private GameObject ballon;
        private GameObject Ballon {
            get { return this.ballon; }
        }

        /// <summary>
        /// Index 0 shows the udon type icon and index 1 the size icon. The parent of index 0 is the
        /// container that is switched on and off as the udon order.
        /// </summary>
        [SerializeField] private Image[] udonOrder;
        private Image[] UdonOrder {
            get { return this.udonOrder; }
        }

        [SerializeField] private Image sideMenuOrder;
        private Image SideMenuOrder {
            get { return this.sideMenuOrder; }
        }

        [SerializeField] private Transform judgeOrder;
        private Transform JudgeOrder {
            get { return this.judgeOrder; }
        }
        [SerializeField] private GameObject judgeGoodPrefab;
        private GameObject JudgeGoodPrefab {
            get { return this.judgeGoodPrefab; }
        }
        [SerializeField] private GameObject judgeBadPrefab;
        private GameObject JudgeBadPrefab {
            get { return this.judgeBadPrefab; }
        }
        [SerializeField] private GameObject orderVoicePrefab;
        private GameObject OrderVoicePrefab {
            get { return this.orderVoicePrefab; }
        }

        [SerializeField] private Image bodyImage;
        private Image BodyImage {
            get { return this.bodyImage; }
        }
        [SerializeField] private Image clothesImage;
        private Image ClothesImage {
            get { return this.clothesImage; }
        }
        [SerializeField] private Image faceImage;
        private Image FaceImage {
            get { return this.faceImage; }
        }
        [SerializeField] private Image hairImage;
        private Image HairImage {
            get { return this.hairImage; }
        }
        [SerializeField] private Image hairAccessoryImage;
        private Image HairAccessoryImage {
            get { return this.hairAccessoryImage; }
        }

        /// <summary>
        /// The judgment popup currently on screen, or null. A new judgment ends the old popup
        /// first.
        /// </summary>
        private GameObject OrderJudge { get; set; } = null;
        /// <summary>
        /// Set only by a correct judgment. After that, the pending voice and guide steps of the
        /// udon order are skipped.
        /// </summary>
        private bool IsOrderJudged { get; set; } = false;

        private IOrderModel orderModel = null;
        private IOrderModel OrderModel {
            get { return this.orderModel; }
        }
        private int OrderIndex {
            get { return this.OrderModel.OrderIndex; }
        }

        private IUdonModel orderUdon = null;
        private IUdonModel OrderUdon {
            get { return this.orderUdon; }
        }

        /// <summary>
        /// Side menus that are not rice balls. The tempura handlers read at most indexes 0 and 1.
        /// </summary>
        private List<ISideMenuModel> orderTempura = new List<ISideMenuModel>();
        private List<ISideMenuModel> OrderTempura {
            get { return this.orderTempura; }
        }
        private List<ISideMenuModel> orderRiceBall = new List<ISideMenuModel>();
        private List<ISideMenuModel> OrderRiceBall {
            get { return this.orderRiceBall; }
        }

        private OrderMove orderMove = null;
        private OrderMove OrderMove {
            get { return this.orderMove; }
        }

        private OrderMenu orderMenu = null;
        private OrderMenu OrderMenu {
            get { return this.orderMenu; }
        }
        #endregion

        #region injectbale
        /// <summary>
        /// Order matters here. The model must be set before the setup calls because OrderIndex
        /// reads it, and the components must be fetched before SetupOrder uses OrderMenu and
        /// OrderMove.
        /// </summary>
        public void Inject(IOrderModel model) {
            this.orderModel = model;

            this.orderMove = this.GetComponent<OrderMove>();
            this.orderMenu = this.GetComponent<OrderMenu>();

            this.SetUpAvatar();
            this.SetupOrder();
        }

        private void SetUpAvatar() {
            var avatarPresenter = this.GetPresenter<IAvatarPartsPresenter>();
            avatarPresenter.LoadAvatarParts();

            var partsPool = avatarPresenter.GetAvatarParts();
            // Narrows the parts pool by pose, generation, gender, body, face and hair filters,
            // then picks parts at random and builds one avatar, so each order gets a random
            // customer look.
            var avatar = partsPool
                .Filter(new Common.Avatar.Domain.Filter.PoseFilter(Common.Avatar.Application.Enumerate.PoseType.Up))
                .Filter(new Common.Avatar.Domain.Filter.GenerationFilter())
                .Filter(new Common.Avatar.Domain.Filter.GenderFilter())
                .Filter(new BodyFilterGenerator())
                .Filter(new FaceFilterGenerator())
                .Filter(new HairFilterGenerator())
                .Randomize()
                .Assembly();

            this.RenderAvatar(avatar);
        }

        private void RenderAvatar(AvatarModel avatar) {
            this.BodyImage.sprite = avatar.Body.Sprite;
            this.ClothesImage.sprite = avatar.BodyClothes.Sprite;
            // With no Normal face, the null-conditional leaves the sprite null.
            this.FaceImage.sprite = avatar.GetFace(Common.Avatar.Application.Enumerate.FaceType.Normal)?.Sprite.Sprite;
            this.HairImage.sprite = avatar.Hair.Sprite;
            this.HairImage.color = avatar.HairColor;

            // Without an accessory, the image is disabled instead of keeping its Inspector sprite.
            if (avatar.HairAccessory != null) {
                this.HairAccessoryImage.sprite = avatar.HairAccessory.Sprite;
            } else {
                this.HairAccessoryImage.enabled = false;
            }
        }

        private void SetupOrder() {
            this.orderUdon = this.GetPresenter().GetOrderUdon(this.OrderIndex);

            var sideMenu = this.GetPresenter().GetOrderSideMenu(this.OrderIndex);
            // Everything that is not a rice ball counts as tempura.
            this.orderTempura = sideMenu.Where(a => a.SideMenu != Application.Enumerate.SideMenu.RiceBall).ToList();
            this.orderRiceBall = sideMenu.Where(a => a.SideMenu == Application.Enumerate.SideMenu.RiceBall).ToList();

            // One subscription per state. Start and DishesEnd have no view work.
            this.SetupOrderState(OrderState.Wait, () => {
                this.ProcessWait();
            });
            this.SetupOrderState(OrderState.Start, () => {
            });
            this.SetupOrderState(OrderState.UdonOrderStart, () => {
                this.ProcessUdonOrderStart();
            });
            this.SetupOrderState(OrderState.UdonOrderEnd, () => {
                this.ProcessUdonOrderEnd();
            });
            this.SetupOrderState(OrderState.DishesStart, () => {
                this.ProcessDishesStart();
            });
            this.SetupOrderState(OrderState.DishesEnd, () => {
            });
            this.SetupOrderState(OrderState.TempuraOrderStart, () => {
                this.ProcessTempuraOrderStart();
            });
            this.SetupOrderState(OrderState.TempuraOrderReGet, () => {
                this.ProcessTempuraOrderReGet();
            });
            this.SetupOrderState(OrderState.TempuraOrderEnd, () => {
                this.ProcessTempuraOrderEnd();
            });
            this.SetupOrderState(OrderState.RiceBallOrderStart, () => {
                this.ProcessRiceBallOrderStart();
            });
            this.SetupOrderState(OrderState.RiceBallOrderEnd, () => {
                this.ProcessRiceBallOrderEnd();
            });
            this.SetupOrderState(OrderState.End, () => {
                this.ProcessEnd();
            });

            // Skip(1) drops the stream's first value, so only later values produce a judgment
            // popup.
            this.GetPresenter().OnOrderJudgeAsObservable(this.OrderIndex)
                .Skip(1)
                .Subscribe(a => this.ProcessOrderJudge(a))
                .AddTo(this);

            // Take(1) means the udon image is set once, on the first creation event.
            this.GetPresenter().OnOrderUdonCreateAsObservable(this.OrderIndex)
                .Take(1)
                .Subscribe(_ => {
                    this.OrderMenu.SetUdonImage(this.OrderIndex, this.OrderUdon.UdonImage, this.OrderUdon.UdonSize);
                })
                .AddTo(this);

            this.OrderMove.SetUp(this.OrderIndex);
        }

        /// <summary>
        /// The pause check happens when a state arrives, so a state reached during a pause is
        /// dropped, not replayed later.
        /// </summary>
        private void SetupOrderState(OrderState state, Action action) {
            this.GetPresenter().OnOrderStateAsObservable(this.OrderIndex, state)
                .Subscribe(_ => {
                    if (!this.GetPresenter().IsGamePause) {
                        action();
                    }
                })
                .AddTo(this);
        }

        private void ProcessWait() {
            this.UdonOrder[0].transform.parent.gameObject.SetActive(true);
            this.SideMenuOrder.gameObject.SetActive(false);

            this.UdonOrder[0].sprite = this.OrderUdon.UdonTypeIcon;
            this.UdonOrder[1].sprite = this.OrderUdon.UdonSizeIcon;
        }

        private void ProcessUdonOrderStart() {
            if (this.IsOrderJudged) {
                return;
            }

            // The voice object is created under the udon order container, so it is deactivated
            // along with that container in ProcessUdonOrderEnd.
            var orderVoice = Instantiate<GameObject>(this.OrderVoicePrefab, this.UdonOrder[0].transform.parent).GetComponent<OrderVoice>();
            this.GetPresenter().PushOrderUdonType(this.OrderUdon.UdonType);
            orderVoice.PlayOrderVoice(this.OrderUdon.UdonTypeClip);

            // The size voice starts 0.5 s after the type clip ends; a 1.2 s clip, for example,
            // gives 1.7 s. It is skipped if the order has been judged correct or the game is
            // paused by then.
            Observable.Return(1)
                .Delay(TimeSpan.FromSeconds(this.OrderUdon.UdonTypeClip.length + 0.5f))
                .Where(_ => !this.IsOrderJudged && !this.GetPresenter().IsGamePause)
                .Subscribe(_ => {
                    this.GetPresenter().PushOrderUdonSize(this.OrderUdon.UdonSize);
                    orderVoice.PlayOrderVoice(this.OrderUdon.UdonSizeClip);
                })
                .AddTo(this);

            // After 5 s without a correct judgment, the presenter is asked to show the udon guide
            // for this order. This check does not look at pause.
            Observable.Return(1)
                .Delay(TimeSpan.FromSeconds(5.0f))
                .Where(_ => !this.IsOrderJudged)
                .Subscribe(_ => this.GetPresenter().PushGuideUdon(true, this.OrderModel))
                .AddTo(this);
        }

        private void ProcessOrderJudge(bool isTrue) {
            // Ending the old popup first runs its callback, which nulls OrderJudge. The IsEnd
            // guard in OrderJudge.OnEnd stops the old popup's own timer from later clearing the
            // reference to the new popup.
            if (this.OrderJudge != null) {
                this.GetOrderJudgeComponent().OnEnd(() => {
                    this.ClearOrderJudge();
                });
            }

            // A correct judgment also hides the udon guide. A wrong one leaves IsOrderJudged
            // false, so the order can be judged again.
            if (isTrue) {
                this.OrderJudge = Instantiate<GameObject>(this.JudgeGoodPrefab, this.JudgeOrder);
                this.IsOrderJudged = true;
                this.GetPresenter().PushGuideUdon(false, this.OrderModel);
            } else {
                this.OrderJudge = Instantiate<GameObject>(this.JudgeBadPrefab, this.JudgeOrder);
            }

            // Once the popup's sound has played, the popup removes itself and this callback clears
            // the reference.
            this.GetOrderJudgeComponent().OnStart(() => {
                this.ClearOrderJudge();
            });
        }

        private OrderJudge GetOrderJudgeComponent() {
            return this.OrderJudge.GetComponent<OrderJudge>();
        }

        private void ClearOrderJudge() {
            this.OrderJudge = null;
        }

        private void ProcessUdonOrderEnd() {
            this.GetPresenter().PushStopZoomIcon();
            // The udon order container and the balloon are hidden 0.3 s after the zoom icon is
            // told to stop.
            Observable.Return(1)
                .Delay(System.TimeSpan.FromSeconds(    0.3f))
                .Subscribe(_ => {
                    this.UdonOrder[0].transform.parent.gameObject.SetActive(false);
                    this.Ballon.SetActive(false);
                })
                .AddTo(this);
        }

        private void ProcessDishesStart() {
            this.GetPresenter().CreateOrder();
            this.OrderMenu.SetPlateImage(this.OrderIndex);
        }

        /// <summary>
        /// The tempura count decides the path. With 0, the order goes straight to TempuraOrderEnd.
        /// With 1, item 0 is shown and TempuraOrderEnd is passed to SetSideMenuImage. With 2 or
        /// more, item 0 is shown and TempuraOrderReGet is passed instead; its handler then shows
        /// item 1.
        /// </summary>
        private void ProcessTempuraOrderStart() {
            var sideMenu = this.OrderTempura.Count;
            if (sideMenu < 1) {
                this.GetPresenter().UpdateOrder(this.OrderIndex, OrderState.TempuraOrderEnd);
            } else {
                var orderState = sideMenu > 1 ? OrderState.TempuraOrderReGet : OrderState.TempuraOrderEnd;
                // The balloon appears only from the SetSideMenuImage callback.
                this.OrderMenu.SetSideMenuImage(this.OrderIndex, orderState, this.OrderTempura[0].SideMenu, () => {
                    this.SideMenuBallonActivate(this.OrderTempura[0].SideMenuImage);
                });
            }
        }

        private void ProcessTempuraOrderReGet() {
            this.SideMenuBallonDeactivate();
            this.OrderMenu.SetSideMenuImage(this.OrderIndex, OrderState.TempuraOrderEnd, this.OrderTempura[1].SideMenu, () => {
                this.SideMenuBallonActivate(this.OrderTempura[1].SideMenuImage);
            });
        }

        private void ProcessTempuraOrderEnd() {
            this.SideMenuBallonDeactivate();
        }

        /// <summary>
        /// Only the first rice ball is shown. With none, the order moves directly to
        /// RiceBallOrderEnd.
        /// </summary>
        private void ProcessRiceBallOrderStart() {
            if (this.OrderRiceBall.Count >= 1) {
                this.OrderMenu.SetSideMenuImage(this.OrderIndex, OrderState.RiceBallOrderEnd, this.OrderRiceBall[0].SideMenu, () => {
                    this.SideMenuBallonActivate(this.OrderRiceBall[0].SideMenuImage);
                });
            } else {
                this.GetPresenter().UpdateOrder(this.OrderIndex, OrderState.RiceBallOrderEnd);
            }
        }

        private void ProcessRiceBallOrderEnd() {
            this.SideMenuBallonDeactivate();
        }

        private void SideMenuBallonActivate(Sprite sprite) {
            this.Ballon.SetActive(true);
            this.SideMenuOrder.sprite = sprite;
            this.SideMenuOrder.gameObject.SetActive(true);
        }

        private void SideMenuBallonDeactivate() {
            this.Ballon.SetActive(false);
            this.SideMenuOrder.gameObject.SetActive(false);
        }

        /// <summary>
        /// The AudioSource is on this object, so the destroy is delayed by the clip length to let
        /// the sound finish. The score rises by one for each finished order.
        /// </summary>
        private void ProcessEnd() {
            var source = this.GetComponent<AudioSource>();
            source.Play();
            this.Ballon.SetActive(false);
            this.GetPresenter().Score += 1;

            Destroy(this.gameObject, source.clip.length);
        }
        #endregion
    }
}
