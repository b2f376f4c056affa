/*
 * Tracks whether the kick-shoe tutorial has been watched, and unloads the tutorial scene. The
 * factory wires one key-value use case bound to the tutorial save path. SaveIsWatched and
 * GetIsWatched both use the same save-key constant against that use case, so the flag one writes
 * is the flag the other reads. Load only delegates to that use case, and Unload only releases the
 * tutorial scene through routing.
 */
using UnityEngine;
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Utility;
using UniRx;
using CAFU.Core.Extensions.UniRx;
using CAFU.Core.Domain.UseCase;
using CAFU.KeyValueStore.Domain.UseCase;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Routing.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Torvivan.Data.Entity;
using JalsaTia.Torvivan.Domain.Constants;
using JalsaTia.Torvivan.Domain.Enumerates;

namespace JalsaTia.Torvivan.Presentation.Presenter
{
    public class KickShoeTutorialPresenter : ITimelinePresenter<TimelineName.KickShoeTutorial, TimelineEntity.KickShoeTutorial>
    {
        #region Export field

        /// <summary>
        /// Unlike the other use-case properties, this one has a public setter, so code outside the
        /// factory can replace the store after creation.
        /// </summary>
        public IKeyValueUseCase KeyValueUseCase { get; set; }

        #endregion
        #region Export property
        
        public ITimelineUseCase<TimelineName.KickShoeTutorial, TimelineEntity.KickShoeTutorial> TimelineUseCase { get; private set; }

        public IRoutingUseCase RoutingUseCase { get; private set; }

        #endregion
        #region Import methods

        public void Load()
        {
            KeyValueUseCase.Load();
        }

        public void SaveIsWatched()
        {
            // キー
            var key = Constants.IS_WATCHED_TUTORIAL_SAVE_KEY_KICK_SHOE;
        
            // 値
            var entity = new KickShoeTutorialEntity(true);
        
            // セーブ
            KeyValueUseCase.SetEntity(key, entity);
            // Save comes after SetEntity so that the entity just set is part of what gets written
            // out.
            KeyValueUseCase.Save();
        }
    
        public bool GetIsWatched()
        {
            // キー
            var key = Constants.IS_WATCHED_TUTORIAL_SAVE_KEY_KICK_SHOE;
        
            // エンティティのプレースホルダ
            var entityPlaceholder = KeyValueUseCase.GetEntity<KickShoeTutorialEntity>(key);
            // A missing entry falls back to an entity built with false instead of dereferencing
            // null.
            entityPlaceholder = entityPlaceholder ?? new KickShoeTutorialEntity(false);

            return entityPlaceholder.IsWatchedTutorial;
        }

        public void Unload()
        {
            // キックシューチュートリアルの次シーンへの遷移は、送り先のPresenterのLoadで処理してしまう。
            
            // チュートリアルを解放
            RoutingUseCase.UnloadScene(SceneName.KickShoe_Tutorial);
        }

        #endregion

        public class Factory : DefaultPresenterFactory<KickShoeTutorialPresenter>
        {
            protected override void Initialize(KickShoeTutorialPresenter instance)
            {
                // Base initialization runs first. The private setters below are reachable because
                // a nested type can access its containing type's private members.
                base.Initialize(instance);

                instance.KeyValueUseCase = new DefaultKeyValueUseCase.Factory()
                    .Create(Constants.IS_WATCHED_TUTORIAL_SAVE_PATH);

                instance.TimelineUseCase = new TimelineUseCase<TimelineName.KickShoeTutorial, TimelineEntity.KickShoeTutorial
                        >.Factory().Create();
                
                instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
            }
        }
    }
}
