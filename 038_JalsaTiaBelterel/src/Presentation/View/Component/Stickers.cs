/*
 * Acts as the parent container for stickers and works in one of two modes, chosen by the current
 * scene. On the sticker screen, it listens to the IAvatarMakePresenter's make-up stream. For each
 * event it logs analytics, trims the oldest sticker when the cap is reached, and adds a new
 * interactive Sticker child built from the event's model. On the title and result screens, it
 * reads the saved sticker models from the IAvatarResultPresenter and creates one MakedSticker
 * child per model. Awake disables the component on the base-make and make screens.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Belterel.Application.Enumerate;
using JalsaTia.Belterel.Domain.Model;
using JalsaTia.Belterel.Domain.UseCase.MakeBox;
using JalsaTia.Belterel.Presentation.Presenter.Component;
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace JalsaTia.Belterel.Presentation.View.Component
{
    /// <summary>
    /// シール一覧表示
    /// </summary>
    public class Stickers : AvatarBaseView
    {
        #region シリアライズ

        /// <summary>
        /// シールプレハブ
        /// </summary>
        [SerializeField]
        private GameObject prefabSticker;

        /// <summary>
        /// シールプレハブ
        /// </summary>
        private GameObject PrefabSticker => prefabSticker;
        #endregion

        #region プロパティ

        /// <summary>
        /// シール作成プレゼンター
        /// </summary>
        private IAvatarMakePresenter MakePresenter { get; set; }

        /// <summary>
        /// 結果画面プレゼンター
        /// </summary>
        private IAvatarResultPresenter ResultPresenter { get; set; }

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

            // Scenes not listed here leave both presenters unset and create nothing.
            switch (GetCurrentSceneName())
            {
                case SceneName.Sticker:
                    InitializeForStickerScene();
                    StartObservingOnMakeUp();
                    break;
                case SceneName.Title:
                case SceneName.Result:
                    InitializeForResultScene();
                    // Title shares the result-screen path, so saved stickers are rebuilt there as
                    // well.
                    MakedUp();
                    break;
            }
        }

        #endregion

        #region private メソッド

        /// <summary>
        /// 初期化 シーンによって廃棄を行う
        /// </summary>
        private void Activation()
        {
            switch (GetCurrentSceneName())
            {
                case SceneName.Title:
                case SceneName.Sticker:
                case SceneName.Result:
                default:
                    break;
                case SceneName.BaseMake:
                case SceneName.Make:
                    // なくてもDeactivateしてくれるが念の為
                    enabled = false;
                    break;
            }
        }

        /// <summary>
        /// 初期化 スタンプ画面
        /// </summary>
        private void InitializeForStickerScene()
        {
            MakePresenter = this.GetPresenter<IAvatarMakePresenter>();
        }

        /// <summary>
        /// 初期化 結果画面
        /// </summary>
        private void InitializeForResultScene()
        {
            ResultPresenter = this.GetPresenter<IAvatarResultPresenter>();
        }

        /// <summary>
        /// メイク時 シールを生成
        /// </summary>
        private void OnMakeUp(IMakeBoxModel model)
        {
            FirebaseAnalytics<Application.FirebaseAnalytics>.Instance.LogEventResult("sticker",
                true,
                model.MakeType.ToString().ToLower(),
                new FirebaseAnalytics<Application.FirebaseAnalytics>.Parameter("type_name", model.Name.ToString().ToLower()));

            // Trimming runs before the new child is added, so the count it checks excludes the
            // sticker about to be created.
            RemoveMostOldSticker();

            CAFU.Core.Presentation.View.ViewExtension.AddChildView<Sticker, IMakeBoxModel>(transform, PrefabSticker, model);
        }

        /// <summary>
        /// 一番古いシールを削除
        /// </summary>
        private void RemoveMostOldSticker()
        {
            // シールが上限の場合、
            List<Sticker> removableSticker = GetComponentsInChildren<Sticker>().ToList();
            // First() takes the first Sticker in hierarchy order, and this method treats it as the
            // oldest. With the cap at N and N stickers present, one is removed and the new one
            // brings the total back to N. Only one sticker is removed per call.
            if (Application.Constants.MAX_STICKER_COUNT <= removableSticker.Count)
            {
                // モデルリストから削除
                Sticker sticker = removableSticker.First();
                // Unregistered from the presenter before the object is destroyed, in the same
                // order Sticker.EndDrag uses.
                MakePresenter.RemoveStickerModelList(sticker.GetStickerModel());

                // 最初にできたシールを削除
                Destroy(sticker.gameObject);
            }
        }

        /// <summary>
        /// メイク終了後
        /// </summary>
        private void MakedUp()
        {
            // リストで持っている分だけ生成
            foreach (IStickerModel stickerModel in ResultPresenter.GetStickerModelList())
            {
                // Each saved model becomes one child built from the same prefab, but bound as a
                // MakedSticker instead of an interactive Sticker. An empty list creates nothing.
                CAFU.Core.Presentation.View.ViewExtension.AddChildView<MakedSticker, IStickerModel>(transform, PrefabSticker, stickerModel);
            }
        }

        #endregion

        #region Rx
        private void StartObservingOnMakeUp()
        {
            // Subscribed only in the sticker scene, after InitializeForStickerScene has assigned
            // MakePresenter.
            MakePresenter.OnMakeUpAsObservable()
                .Subscribe(OnMakeUp)
                .AddTo(this);
        }

        #endregion
    }
}
