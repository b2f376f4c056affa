/*
 * A falling fruit that reports where it lands. Inject sets its sprite from the model. Start
 * records the spawn position and tweens the fruit downward from it. When the image's trigger
 * enters an object carrying IFruitCollidable, the presenter's OnFruitDropped gets the fruit type,
 * that object's PersonType and CanAccept, and this fruit as the receiver. The presenter answers
 * through OnReceiveResult. On success the fruit is destroyed at once. On failure it plays a
 * failure animation and is destroyed one second after the dispatcher signals the animation's end.
 */
using System;
using CAFU.Core.Presentation.View;
using JalsaTia.SolnoNex.Domain.Model;
using JalsaTia.SolnoNex.Presentation.Presenter;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.UI;
using UnityModule.AnimationEventDispatcher;

namespace JalsaTia.SolnoNex.Presentation.View.DropFruit
{
    public class Fruit : MonoBehaviour, IInjectableView<IFruitModel>, IDropResultReceiver
    {
        #region const

        /// <summary>
        /// The tween in Start covers 1000 units downward in this time, so the fruit falls about 667
        /// units per second.
        /// </summary>
        private const float FALLING_DURATION = 1.5f;
        private const string TRIGGER_NAME_FAILED = "Failed";

        #endregion

        #region inspector

        [SerializeField] private Image fruitImage;

        #endregion

        #region property

        private IFruitModel FruitModel { get; set; }
        private Vector2 OriginalAnchoredPosition { get; set; }
        private Image FruitImage => fruitImage;
        /// <summary>
        /// Kept so OnReceiveResult can stop the fall. Start assigns it before setting up the
        /// collision subscription, so any result reached through that subscription finds it set.
        /// </summary>
        private IDisposable SubscribedTween { get; set; }

        #endregion

        #region public,protected and private methods

        public void Inject(IFruitModel model)
        {
            FruitModel = model;

            FruitImage.sprite = FruitModel.DropFruitDropImage;
        }

        private void Start()
        {
            //落下開始位置
            OriginalAnchoredPosition = GetComponent<RectTransform>().anchoredPosition;

            //落下させる
            SubscribedTween = ObservableTween.Tween(Vector2.zero, new Vector2(0, -1000), FALLING_DURATION)
                .Subscribe(x => GetComponent<RectTransform>().anchoredPosition = OriginalAnchoredPosition + x);

            //IFruitCollidableを持つオブジェクトと衝突したときの処理
            FruitImage.OnTriggerEnter2DAsObservable()
                .Where(x => x.gameObject.GetComponent<IFruitCollidable>() != null)
                .Subscribe(x => this.GetPresenter()
                    .OnFruitDropped(FruitModel.FruitType, x.gameObject.GetComponent<IFruitCollidable>().PersonType,
                        x.gameObject.GetComponent<IFruitCollidable>().CanAccept, this));
        }

        public void OnReceiveResult(bool result)
        {
            // Removing the collider first stops further trigger entries from reporting the same
            // fruit again while it animates or is destroyed.
            Destroy(FruitImage.GetComponent<Collider2D>());

            SubscribedTween.Dispose();
            if (result)
            {
                Destroy(gameObject);
            }
            else
            {
                //再生が完了してから1秒待つ
                GetComponent<GeneralDispatcher>().OnDispatchEndAsObservable().Delay(TimeSpan.FromSeconds(1))
                    .Subscribe(_ => Destroy(gameObject));

                //失敗アニメーションを再生
                GetComponent<Animator>().SetTrigger(TRIGGER_NAME_FAILED);
            }
        }

        #endregion
    }
}
