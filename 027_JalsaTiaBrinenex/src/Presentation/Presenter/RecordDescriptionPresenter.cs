/*
 * Manages the record description overlay through a boolean visibility state held in a generic
 * state use case. The factory sets the state to true right after the use cases are wired. The
 * close button sets it to false, and OnHideAsObservable exposes the change to false to
 * subscribers. Removing the scene is a separate step, UnloadScene, which goes through the routing
 * use case.
 */
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Utility;
using CAFU.Generics.Domain.UseCase;
using CAFU.Music.Domain.UseCase;
using CAFU.Music.Presentation.Presenter;
using CAFU.Routing.Domain.UseCase;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using static JalsaTia.Brinenex.Data.Entity.TimelineEntity;
using JalsaTia.Brinenex.Domain.Enumerates;
using JalsaTia.Brinenex.Domain.UseCase;
using System;
using UniRx;

namespace JalsaTia.Brinenex.Presentation.Presenter
{
    /// <summary>
    /// 録音説明シーン
    /// </summary>
    public class RecordDescriptionPresenter :
        IMusicPresenter<MusicName>,
        ITimelinePresenter<
            TimelineName.Record_Description,
            RecordDescription
        >
    {
        private IRoutingUseCase RoutingUseCase { get; set; } // シーン遷移ユースケース

        public IMusicUseCase<MusicName> MusicUseCase { get; private set; } // 音楽ユースケース
        public ITimelineUseCase<
            TimelineName.Record_Description,
            RecordDescription
        > TimelineUseCase { get; private set; } // タイムラインユースケース
        private IGenericStateUseCase<bool> VisibilityStateUseCase { get; set; } // 表示ステータスユースケース

        /// <summary>
        /// 閉じるボタンを選択したときの処理
        /// </summary>
        public void OnClickButtonClose()
        {
            // This only changes the visibility state; nothing here unloads the scene, and that is
            // left to whoever reacts to OnHideAsObservable.
            VisibilityStateUseCase.Change(false, false);
        }
        /// <summary>
        /// 表示から非表示になったときに発行されるストリーム
        /// </summary>
        /// <returns></returns>
        public IObservable<Unit> OnHideAsObservable()
        {
            // The false argument selects which state value the returned stream reports, and it
            // matches the value set by the close button.
            return VisibilityStateUseCase.OnChangeAsObservable(false);
        }
        /// <summary>
        /// 録音説明シーンを閉じる
        /// </summary>
        public void UnloadScene()
        {
            RoutingUseCase.UnloadScene(SceneName.Record_Description.GetFullQualifiedSceneName());
        }
        /// <summary>
        /// 初期化処理
        /// </summary>
        private void Initialize()
        {
            // This is called only from the factory, after VisibilityStateUseCase is assigned;
            // calling it earlier would dereference a null property.
            VisibilityStateUseCase.Change(true, false);
        }
        public class Factory :
            DefaultPresenterFactory<RecordDescriptionPresenter>
        {
            protected override void Initialize(RecordDescriptionPresenter instance)
            {
                base.Initialize(instance);

                instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
                instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
                instance.TimelineUseCase = new TimelineUseCase<
                                                                  TimelineName.Record_Description,
                                                                  RecordDescription
                                                              >.Factory().Create();
                // A new bool state use case is created for each presenter the factory initializes.
                instance.VisibilityStateUseCase = new GenericStateUseCase<bool>.Factory().Create();

                // This must come after the state use case is assigned above, because Initialize
                // writes the initial true value through it.
                instance.Initialize();
            }
        }
    }
}
