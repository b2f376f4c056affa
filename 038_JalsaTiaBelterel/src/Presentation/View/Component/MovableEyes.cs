/*
 * Lets the eyes object be dragged on the result screen. It moves to follow pointer data pushed
 * from the IAvatarResultPresenter rather than from its own input events. Awake removes the object
 * in the title and make-related scenes. Start fetches the presenter and subscribes to its
 * begin-drag and drag streams, and both streams set the world position through GetPosition.
 */
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Presentation.View;
using JalsaTia.Belterel.Application.Enumerate;
using JalsaTia.Belterel.Domain.UseCase.MakeBox;
using JalsaTia.Belterel.Presentation.Presenter.Component;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace JalsaTia.Belterel.Presentation.View.Component
{
    public class MovableEyes : AvatarBaseView
    {
        #region プロパティ

        /// <summary>
        /// プレゼンター
        /// </summary>
        private IAvatarResultPresenter Presenter { get; set; }

        #endregion

        #region イベント

        /// <summary>
        /// 初期化
        /// </summary>
        protected override void Awake()
        {
            base.Awake();

            Activation();
        }

        /// <summary>
        /// 初期化
        /// </summary>
        protected override void Start()
        {
            base.Start();

            Initialize();

            // 各IUIEventHandlerメソッドの呼び出しをフックするイベントストリームを購読開始
            StartObservingOnBeginDrag();
            // 各IUIEventHandlerメソッドの呼び出しをフックするイベントストリームを購読開始
            StartObservingOnDrag();
        }
        #endregion

        #region private メソッド

        /// <summary>
        /// 初期化 シーンによって廃棄を行う
        /// </summary>
        private void Activation()
        {
            // Only Result keeps the object on purpose. Any scene value not listed falls through
            // the switch with no action, so the object survives there as well.
            switch (GetCurrentSceneName())
            {
                case SceneName.Title:
                case SceneName.BaseMake:
                case SceneName.Make:
                case SceneName.Sticker:
                    // Destroy takes effect at the end of the frame, not immediately.
                    Destroy(gameObject);
                    break;
                case SceneName.Result:
                    break;
            }
        }

        private void Initialize()
        {
            Presenter = this.GetPresenter<IAvatarResultPresenter>();
        }
        #endregion

        #region Rx

        /// <summary>
        /// 各IUIEventHandlerメソッドの呼び出しをフックするイベントストリームを購読開始
        /// </summary>
        private void StartObservingOnBeginDrag()
        {
            // AddTo ties the subscription to this component, so it is disposed when the object is
            // destroyed.
            Presenter.OnBeginDragMovableEyesAsObservable()
                .Subscribe(OnBeginDrag)
                .AddTo(this);
        }

        private void OnBeginDrag(PointerEventData pointerEventData)
        {
            // Begin-drag snaps the eyes straight to the pointer, so the object does not wait for
            // the first drag event to move.
            OnDrag(pointerEventData);
        }

        /// <summary>
        /// 各IUIEventHandlerメソッドの呼び出しをフックするイベントストリームを購読開始
        /// </summary>
        private void StartObservingOnDrag()
        {
            Presenter.OnDragMovableEyesAsObservable()
                .Subscribe(OnDrag)
                .AddTo(this);
        }

        /// <summary>
        /// ドラッグ
        /// </summary>
        private void OnDrag(PointerEventData pointerEventData)
        {
            transform.position = GetPosition(pointerEventData);
        }
        #endregion
    }
}
