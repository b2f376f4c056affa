/*
 * Drives the sticker scene: it starts music and the make-box show timeline, forwards scroll-view
 * and cosmetic drag input to use cases, and hands their observables to views. It moves on to the
 * Result scene once the hide timeline ends. The nested Factory builds every use case and subject,
 * then calls Initialize, which sets up the avatar's sticker model list. StartScene listens for the
 * ShowMakeBox timeline to stop before playing it. When it stops, OnFinishedShowMakeBoxSceneSubject
 * emits and EventActivator turns input back on. TapNextButton uses the same listen-then-play order
 * on HideMakeBox, ending in the scene transition.
 */
using JalsaTia.Common.Transition.Domain.UseCase;
using System;
using System.Collections.Generic;
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Utility;
using CAFU.Generics.Domain.UseCase;
using CAFU.Music.Domain.UseCase;
using CAFU.Music.Presentation.Presenter;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Belterel.Application.Enumerate;
using static JalsaTia.Belterel.Application.Enumerate.Cosmetics;
using JalsaTia.Belterel.Data.Entity;
using JalsaTia.Belterel.Domain.Model;
using JalsaTia.Belterel.Domain.UseCase;
using JalsaTia.Belterel.Domain.UseCase.MakeBox;
using JalsaTia.Belterel.Presentation.Presenter.Component;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityModule;

namespace JalsaTia.Belterel.Presentation.Presenter
{
    /// <summary>
    /// Presenter combining the music, timeline and avatar-make roles. Its use-case and subject
    /// properties are assigned only in the nested Factory, so they stay null until
    /// Factory.Initialize has run on the instance.
    /// </summary>
    public class StickerPresenter :
        IMusicPresenter<MusicName>,
        ITimelinePresenter<TimelineName.Sticker, TimelineEntity.Sticker>,
        IAvatarMakePresenter,
        IAvatarResultPresenter
    {
        //
        // ユースケース
        //

        // 音楽
        public IMusicUseCase<MusicName> MusicUseCase { get; private set; }
        // タイムライン
        public ITimelineUseCase<TimelineName.Sticker, TimelineEntity.Sticker> TimelineUseCase { get; private set; }
        // アバター
        public IAvatarUseCase AvatarUseCase { get; private set; }
        // ドラッグコスメティック
        public IDragCosmeticsUseCase DragCosmeticsUseCase { get; private set; }
        // シーンへの移動
        private TransitionUseCase TransitionUseCase { get; set; }
        // アバタータイプ
        private IAvatarTypeUseCase AvatarTypeUseCase { get; set; }
        // メイクボックス
        private IMakeBoxUseCase MakeBoxUseCase { get; set; }
        // スクロールビュー
        private IScrollViewUseCase ScrollViewUseCase { get; set; }
        // コスメティックスポジション
        private IGenericStateUseCase<Vector3> CosmeticsPositionUseCase { get; set; }
        // ステッカーズタイプ
        public IStickersTypeUseCase StickersTypeUseCase { get; private set; }

        //
        // Subject
        //

        // BeginDragEffectsのSubject
        public Subject<PointerEventData> OnBeginDragEffectsSubject { get; private set; }
        // DragEffectsのSubject
        public Subject<PointerEventData> OnDragEffectsSubject { get; private set; }
        // メイクボックスのOpenタイムラインが終了した時のSubject
        public Subject<Unit> OnFinishedShowMakeBoxSceneSubject { get; set; }
        // EndDragEffectsのSubject
        public Subject<PointerEventData> OnEndDragEffectsSubject { get; private set; }

        //
        // インスタンス変数
        //

        // アナリティクス用のスクリーン名
        public string AnalyticsSceneName => "sticker";




        //
        // クラスメソッド: Public
        //


        // シーンを開始する
        public void StartScene()
        {
            // The Make track starts before either timeline call, so it is already playing while
            // the make-box show animation runs.
            this.PlayMusic(MusicName.Make, true, true);
            // The stop listener is attached before Play, so the ShowMakeBox stop event cannot fire
            // before a subscriber exists. If the two calls are swapped,
            // OnFinishedShowMakeBoxSceneSubject may never emit and input may never be reactivated.
            this.StartObservingFinishedShowMakeBoxTimeline();
            this.StartShowMakeBoxTimeline();
        }



        // ステッカーモデルを追加する
        //
        // @param IStickerModel model
        public void AddStickerModelList(IStickerModel model) => this.AvatarUseCase.AddStickerModelList(model);

        // ステッカーモデルを削除する
        //
        // @param IStickerModel model
        public void RemoveStickerModelList(IStickerModel model) => this.AvatarUseCase.RemoveStickerModelList(model);

        // スクロールビューでドラッグを開始する
        //
        // @param PointerEventData pointerEventData
        public void BeginDragScrollView(PointerEventData pointerEventData) => this.ScrollViewUseCase.BeginDrag(pointerEventData);

        // スクロールビューでドラッグする
        //
        // @param PointerEventData pointerEventData
        public void DragScrollView(PointerEventData pointerEventData) => this.ScrollViewUseCase.Drag(pointerEventData);

        // スクロールビューでドラッグを終了する
        //
        // @param PointerEventData pointerEventData
        public void EndDragScrollView(PointerEventData pointerEventData) => this.ScrollViewUseCase.EndDrag(pointerEventData);

        // コスメティックをドラッグする準備をする
        //
        // @param makeBoxModel モデル
        public void ReadyDragCosmetics(IMakeBoxModel makeBoxModel) => this.DragCosmeticsUseCase.ReadyDragCosmetics(makeBoxModel);

        // コスメティックをドラッグを開始する
        public void BeginDragCosmetics() => this.DragCosmeticsUseCase.BeginDragCosmetics();

        // コスメティックをドラッグする
        //
        // @param position 位置
        public void DragCosmetics(Vector3 position) => this.CosmeticsPositionUseCase.Change(new Vector3(position.x, position.y + 2f, position.z), false);

        // コスメティックをドラッグをを終了する
        public void EndDragCosmetics() => this.DragCosmeticsUseCase.EndDragCosmetics();

        // Next Buttonをタップした時に実行する
        public void TapNextButton()
        {
            // Same order as StartScene: it listens for the HideMakeBox stop first and then plays
            // it, so the move to the Result scene happens when the hide animation ends, not at the
            // tap.
            this.StartObservingFinishedHideMakeBoxTimeline();
            this.StartHideMakeBoxTimeline();
        }

        // アバターの内側にいるかを取得する
        //
        // @return 内側にいるかどうか
        public bool GetIsInsideAvatar() => this.DragCosmeticsUseCase.GetIsInsideAvatarFace();

        // コスメティックをドラッグ中かを取得する
        //
        // @return ドラッグ中かどうか
        public bool GetIsDraggingCosmetics() => this.DragCosmeticsUseCase.GetIsDraggingCosmetics();

        // コスメティックをドラッグ可能か取得する
        //
        // @param originalPosition 元位置
        // @param currentPosition 現在位置
        // @return ドラッグ可能かどうか
        public bool GetIsStartableDragCosmetics(Vector3 originalPosition, Vector3 currentPosition) => this.DragCosmeticsUseCase.GetIsStartableDragCosmetics(originalPosition, currentPosition);

        // コスメティックをドラッグできるか取得する
        //
        // @param originalPosition 元位置
        // @param currentPosition 現在位置
        // @return ドラッグ可能かどうか
        public bool GetIsDraggableCosmetics(Vector3 originalPosition, Vector3 currentPosition) => this.DragCosmeticsUseCase.GetIsDraggableCosmetics(originalPosition, currentPosition);

        // コスメティックの現在位置を取得する
        //
        // @return 現在位置
        public Vector3 GetCurrentCosmeticsPosition() => this.CosmeticsPositionUseCase.GetCurrent();

        // アバターのメイクの画像を取得する
        //
        // @param MakeType makeType メイクタイプ
        // @param bool sub サブ
        // @return 画像
        public Sprite GetAvatarMakeUpImage(MakeType makeType, bool sub) => this.AvatarUseCase.GetMakeUpImage(makeType, sub);

        // ステッカー名からステッカータイプを取得する
        //
        // @param stickersName ステッカー名
        // @return ステッカータイプ
        public StickersType GetStickersType(StickersName stickersName) => StickersTypeUseCase.GetStickersType(stickersName);

        // メイク済みの情報を取得する
        //
        // @return メイクボックスモデルのリスト
        public List<IMakeBoxModel> GetMakeBoxModelList() => this.MakeBoxUseCase.GetMakeBoxModelList(MakeType.Stickers);


        // メイクした時のオブザーバブルを取得する
        //
        // @return メイクボックスモデル
        public IObservable<IMakeBoxModel> OnMakeUpAsObservable() => this.DragCosmeticsUseCase.OnMakeUpAsObservable();
        public IObservable<Sprite> OnMakeUpAsObservable(MakeType makeType, bool makeSub){ return Observable.Return<UnityEngine.Sprite>(null); }
        // スクロールビューがビギンドラッグした時のオブザーバブルを取得する
        //
        // @return ポインターイベントデータ
        public IObservable<PointerEventData> OnBeginDragScrollViewAsObservable() => this.ScrollViewUseCase.OnBeginDragAsObservable();

        // スクロールビューがドラッグした時のオブザーバブルを取得する
        //
        // @return ポインターイベントデータ
        public IObservable<PointerEventData> OnDragScrollViewAsObservable() => this.ScrollViewUseCase.OnDragAsObservable();

        // スクロールビューがエンドドラッグした時のオブザーバブルを取得する
        //
        // @return ポインターイベントデータ
        public IObservable<PointerEventData> OnEndDragScrollViewAsObservable() => this.ScrollViewUseCase.OnEndDragAsObservable();

        // コスメティックがビギンドラッグした時のオブザーバブルを取得する
        //
        // @return メイクボックスモデル
        public IObservable<IMakeBoxModel> OnBeginDragCosmeticsAsObservable() => this.DragCosmeticsUseCase.OnBeginDragCosmeticsAsObservable();

        // コスメティックがドラッグした時のオブザーバブルを取得する
        //
        // @return 位置
        public IObservable<Vector3> OnDragCosmeticsAsObservable() => this.CosmeticsPositionUseCase.OnChangeAsObservable();

        // コスメティックがエンドドラッグした時のオブザーバブルを取得する
        //
        // @return メイクボックスモデル
        public IObservable<IMakeBoxModel> OnEndDragCosmeticsAsObservable() => this.DragCosmeticsUseCase.OnEndDragCosmeticsAsObservable();

        // メイクボックスの表示のタイムラインが終了した時のオブザーバブルを取得する
        //
        // @return Unit
        public IObservable<Unit> OnFinishedShowMakeBoxTimelineAsObservable() => OnFinishedShowMakeBoxSceneSubject.AsObservable();





        //
        // クラスメソッド: Private
        //

        // メイクボックスの表示のタイムラインが終了した事を検知する
        private void StartObservingFinishedShowMakeBoxTimeline() => this.GetPlayableDirector(TimelineName.Sticker.ShowMakeBox).OnBehaviourStopAsObservable().Subscribe(_ =>
        {
            // 当たり判定をオンにする
            this.OnFinishedShowMakeBoxSceneSubject.OnNext(Unit.Default);
            // Runs after the subject has emitted, so views reacting to the end of the show
            // timeline get their signal before EventActivator switches hit detection back on.
            Singleton<EventActivator>.Instance.Activate();
        });

        // メイクボックスの表示のタイムラインを開始する
        private void StartShowMakeBoxTimeline() => this.GetPlayableDirector(TimelineName.Sticker.ShowMakeBox).Play();

        // メイクボックスの非表示のタイムラインを開始する
        private void StartHideMakeBoxTimeline() => this.GetPlayableDirector(TimelineName.Sticker.HideMakeBox).Play();

        // タイムラインが終了したことを検知する
        private void StartObservingFinishedHideMakeBoxTimeline() => this.GetPlayableDirector(TimelineName.Sticker.HideMakeBox).OnBehaviourStopAsObservable().Subscribe(_ =>
        {
            // 次のシーンに遷移する
            this.TransitionToNextScene();
        });

        // 次のシーンに遷移する
        private void TransitionToNextScene() => this.TransitionUseCase.Transition(SceneName.Result.GetFullQualifiedSceneName());

        // 初期化する
        private void Initialize()
        {
            // Puts the avatar's sticker model list into its starting state through AvatarUseCase.
            // This is the same list that AddStickerModelList and RemoveStickerModelList later
            // change.
            this.AvatarUseCase.InitializeStickerModelList();
        }

        /// <summary>
        /// Overrides Initialize to assign every use case and subject on the instance passed in,
        /// then runs the presenter's own Initialize.
        /// </summary>
        public class Factory : DefaultPresenterFactory<StickerPresenter>
        {
            protected override void Initialize(StickerPresenter instance)
            {
                // The base setup runs first, before any of this presenter's own members are
                // assigned.
                base.Initialize(instance);
                instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
                instance.TimelineUseCase = new TimelineUseCase<TimelineName.Sticker, TimelineEntity.Sticker>.Factory().Create();
                instance.AvatarUseCase = new AvatarUseCase.Factory().Create();
                instance.DragCosmeticsUseCase = new DragCosmeticsUseCase.Factory().Create();
                instance.OnBeginDragEffectsSubject = new Subject<PointerEventData>();
                instance.OnDragEffectsSubject = new Subject<PointerEventData>();
                instance.OnEndDragEffectsSubject = new Subject<PointerEventData>();
                // This subject must exist before StartScene, because the ShowMakeBox stop handler
                // calls OnNext on it and OnFinishedShowMakeBoxTimelineAsObservable wraps it. Its
                // setter is public, so replacing it later leaves earlier subscribers on the old
                // instance.
                instance.OnFinishedShowMakeBoxSceneSubject = new Subject<Unit>();
                instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
                instance.AvatarTypeUseCase = new AvatarTypeUseCase.Factory().Create();
                instance.MakeBoxUseCase = new MakeBoxUseCase.Factory().Create();
                // One instance serves both the Begin/Drag/EndDragScrollView forwarders and the
                // matching observables that views subscribe to.
                instance.ScrollViewUseCase = new ScrollViewUseCase.Factory().Create();
                instance.StickersTypeUseCase = new StickersTypeUseCase.Factory().Create();
                // Holds the dragged cosmetic's position as generic Vector3 state. DragCosmetics
                // writes to it with y raised by 2, so a pointer at (1, 3, 0) is stored as (1, 5,
                // 0). GetCurrentCosmeticsPosition and OnDragCosmeticsAsObservable read from it.
                instance.CosmeticsPositionUseCase = new CAFU.Generics.Domain.UseCase.GenericStateUseCase<Vector3>.Factory().Create();
                // Called last because it uses AvatarUseCase, which is assigned above. Moving it
                // before that assignment would dereference null.
                instance.Initialize();
            }
        }

        public void OnFixedAvatarBone()
        {
        }
    }
}

namespace JalsaTia.Belterel.Presentation.Presenter.Scene.DressUp { }
