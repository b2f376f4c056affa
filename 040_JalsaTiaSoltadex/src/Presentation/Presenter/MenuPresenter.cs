/*
 * Backs the menu screen. Load logs a show event, loads the avatar parts and then the avatar store,
 * and Start plays the Show timeline. Button taps are reported to analytics under "menu", with the
 * destination screen as the item name.
 */
using CAFU.Core.Presentation.Presenter;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Common.Avatar.Domain.Usecase;
using JalsaTia.Common.Avatar.Presentation.Presenter;
using JalsaTia.Common.ButtonTransition.Presentation.Presenter;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Soltadex.Application.Enumerates;
using JalsaTia.Soltadex.Data.Entity;
using JalsaTia.Soltadex.Util;
using UnityEngine.Playables;

namespace JalsaTia.Soltadex.Presentation.Presenter
{
    public class MenuPresenter :
        IButtonTransitionPresenter,
        IAvatarPartsPresenter,
        IAvatarStorePresenter,
        ITimelinePresenter<TimelineName.Menu, TimelineEntity.Menu>,
        IAnalyticsPresenter
    {
        public class Factory : DefaultPresenterFactory<MenuPresenter>
        {
            protected override void Initialize(MenuPresenter instance)
            {
                // Base initialization comes first; the avatar store is created on the same
                // key-value save path that the intestine points use.
                base.Initialize(instance);
                instance.TransitionUseCase =
                    new TransitionUseCase.Factory().Create();

                instance.AvatarPartsUseCase =
                    new AvatarPartsUseCase.Factory().Create();

                instance.AvatarStoreUseCase =
                    new AvatarStoreUseCase.Factory().Create(Constants.KeyValueSavePath);

                instance.TimelineUseCase =
                    new TimelineUseCase<TimelineName.Menu, TimelineEntity.Menu>.Factory().Create();
            }
        }

        public TransitionUseCase TransitionUseCase { get; private set; }
        public IAvatarPartsUseCase AvatarPartsUseCase { get; private set; }
        public IAvatarStoreUseCase AvatarStoreUseCase { get; private set; }
        public ITimelineUseCase<TimelineName.Menu, TimelineEntity.Menu> TimelineUseCase { get; private set; }

        public string AnalyticsSceneName => "menu";

        /// <summary>
        /// ロード
        /// </summary>
        public void Load()
        {
            FirebaseAnalytics.Instance.LogEventShow(this.AnalyticsSceneName);
            // Kept ahead of LoadAvatarStore, which is given the sprite map from the parts use
            // case's pool.
            this.LoadAvatarParts();
            this.LoadAvatarStore(this.AvatarPartsUseCase.PartsPool.SpriteMap);
        }

        /// <summary>
        /// Start
        /// </summary>
        public void Start()
        {
            // Start goes through GetShowDirector, so both reach the same Show timeline.
            var showDirector = GetShowDirector();
            showDirector.Play();
        }

        public PlayableDirector GetShowDirector()
        {
            // Public so other code can get the same Show director that Start plays.
            return this.GetPlayableDirector(TimelineName.Menu.Show);
        }

        /// <summary>
        /// ボタンタップをアナリティクスに送る
        /// </summary>
        /// <param name="itemName">ボタンタップして移動する画面の名前</param>
        public void OnButtonTapped(string itemName)
        {
            // Each tap is logged as a tap event under "menu" whose value is itemName, the screen
            // the button leads to.
            FirebaseAnalytics.Instance.LogEventTap(this.AnalyticsSceneName, itemName);
        }
    }
}
