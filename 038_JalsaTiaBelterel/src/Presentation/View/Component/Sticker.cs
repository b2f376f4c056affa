/*
 * Represents one placed sticker. It is created with an injected IMakeBoxModel, positions and sizes
 * itself from that model and the IAvatarMakePresenter, and registers a matching StickerModel with
 * the presenter. While dragged, it follows the pointer and keeps the StickerModel's Position in
 * step with its local position. When a drag ends outside the avatar, as reported by the presenter,
 * it unregisters the model and destroys itself. Inject must run before Start, because Start does
 * nothing when no model has been injected.
 */
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Presentation.View;
using JalsaTia.Belterel.Application.Enumerate;
using static JalsaTia.Belterel.Application.Enumerate.Cosmetics;
using JalsaTia.Belterel.Domain.Model;
using JalsaTia.Belterel.Domain.UseCase.MakeBox;
using JalsaTia.Belterel.Presentation.Presenter.Component;
using System;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace JalsaTia.Belterel.Presentation.View.Component
{
    /// <summary>
    /// シール生成
    /// </summary>
    public class Sticker : AvatarBaseView, IInjectableView<IMakeBoxModel>
    {
        #region プロパティ

        /// <summary>
        /// シール生成プレゼンター
        /// </summary>
        private IAvatarMakePresenter Presenter { get; set; }

        /// <summary>
        /// メイクボックスモデル
        /// </summary>
        private IMakeBoxModel MakeBoxModel { get; set; }

        /// <summary>
        /// シールモデル
        /// </summary>
        private IStickerModel StickerModel { get; set; }

        /// <summary>
        /// 画像
        /// </summary>
        private Image Image { get; set; }

        /// <summary>
        /// コライダー
        /// </summary>
        private CapsuleCollider2D Collider { get; set; }

        /// <summary>
        /// ドラッグ用音
        /// </summary>
        private AudioSource AudioSource { get; set; }

        #endregion

        #region イベント
        
        /// <summary>
        /// 依存性の注入
        /// </summary>
        public void Inject(IMakeBoxModel model)
        {
            MakeBoxModel = model;
        }

        /// <summary>
        /// モデル
        /// </summary>
        public IStickerModel GetStickerModel()
        {
            // Returns null until Initialize has run, and stays null for an instance that never
            // received a model.
            return StickerModel;
        }

        /// <summary>
        /// 初期化
        /// </summary>
        protected override void Start()
        {
            base.Start();

            // 生成対象がなければ何もしない
            if (MakeBoxModel == null)
            {
                // Returning here also skips the drag subscriptions, so an uninjected instance
                // never reacts to dragging.
                return;
            }

            Initialize();

            // 各IUIEventHandlerメソッドの呼び出しをフックするイベントストリームを購読開始
            StartOnBeginDrag();
            // 各IUIEventHandlerメソッドの呼び出しをフックするイベントストリームを購読開始
            StartOnDrag();
            // 各IUIEventHandlerメソッドの呼び出しをフックするイベントストリームを購読開始
            StartOnEndDrag();
        }

        #endregion
        
        #region private メソッド

        private void Initialize()
        {
            Presenter = this.GetPresenter<IAvatarMakePresenter>();

            // Image, CapsuleCollider2D and AudioSource are expected on this same GameObject.
            // GetComponent returns null for a missing one, and the drag handlers would then fail
            // when they use it.
            Image = GetComponent<Image>();
            Collider = GetComponent<CapsuleCollider2D>();
            AudioSource = GetComponent<AudioSource>();

            // 生成位置 押したものに応じて位置が異なるので、プレゼンターから取得
            RectTransform rectTransform = GetComponent<RectTransform>();
            rectTransform.position = Presenter.GetCurrentCosmeticsPosition();

            Image.sprite = MakeBoxModel.CosmeticsImage;
            // SetNativeSize resizes the RectTransform to the sprite's own pixel size, so each
            // sticker appears at its image's natural dimensions.
            Image.SetNativeSize();

            // Built after the position is applied, so the initial Position is the local position
            // relative to the parent. The make box model's Name is read as a StickersName value.
            StickerModel = new StickerModel((StickersName)MakeBoxModel.Name, MakeBoxModel.CosmeticsImage, transform.localPosition);
            // The presenter's list now holds this model; EndDrag and Stickers.RemoveMostOldSticker
            // are the paths that take it out again.
            Presenter.AddStickerModelList(StickerModel);
        }

        #endregion

        #region Rx

        /// <summary>
        /// 各IUIEventHandlerメソッドの呼び出しをフックするイベントストリームを購読開始
        /// </summary>
        private void StartOnBeginDrag()
        {
            this.OnBeginDragAsObservable()
                .Subscribe(OnBeginDrag)
                .AddTo(this);
        }

        private void OnBeginDrag(PointerEventData pointerEventData)
        {
            // ドラッグ開始音
            AudioSource.Play();

            // Small stickers get a 100 by 100 collider and Large ones 100 by 200. Any other type
            // leaves the collider size as it was.
            StickersType type = Presenter.GetStickersType((StickersName)MakeBoxModel.Name);
            
            switch (type)
            {
                case StickersType.Small:
                    Collider.size = new Vector2(100f, 100f);
                    break;
                case StickersType.Large:
                    Collider.size = new Vector2(100f, 200f);
                    break;
            }

            // Calling OnDrag here snaps the sticker to the pointer at once.
            OnDrag(pointerEventData);
        }

        /// <summary>
        /// 各IUIEventHandlerメソッドの呼び出しをフックするイベントストリームを購読開始
        /// </summary>
        private void StartOnDrag()
        {
            this.OnDragAsObservable()
                .Subscribe(OnDrag)
                .AddTo(this);
        }

        /// <summary>
        /// ドラッグ
        /// </summary>
        private void OnDrag(PointerEventData pointerEventData)
        {
            transform.position = GetPosition(pointerEventData);
            // The position is set in world space, then the model stores the resulting local
            // position, so the saved value is relative to this object's parent.
            StickerModel.Position = transform.localPosition;
        }

        /// <summary>
        /// 各IUIEventHandlerメソッドの呼び出しをフックするイベントストリームを購読開始
        /// </summary>
        private void StartOnEndDrag()
        {
            this.OnEndDragAsObservable()
                .Subscribe(EndDrag)
                .AddTo(this);
        }

        /// <summary>
        /// ドラッグ終了
        /// </summary>
        /// <param name="pointerEventData"></param>
        private void EndDrag(PointerEventData pointerEventData)
        {
            // ドロップ音
            AudioSource.Play();

            // シールがアバターの外側にあった場合は廃棄
            if (!Presenter.GetIsInsideAvatar())
            {
                // The model leaves the presenter's list before the object is destroyed, so the
                // list does not keep an entry for a sticker that no longer exists.
                Presenter.RemoveStickerModelList(StickerModel);

                Destroy(gameObject);
            }
        }

        #endregion
    }
}
