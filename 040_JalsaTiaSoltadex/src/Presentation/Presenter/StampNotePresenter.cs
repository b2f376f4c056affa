/*
 * Backs the stamp note screen. It counts stamps from the avatar list named "StampAvatarList" and
 * answers paging and reward-button questions from that count. It also logs page views and opens
 * the reward scene on top of this one. ShowStampNoteReward saves the current count for the reward
 * scene to read and turns the back key binding off. ObserveEnableBackKeyBind turns the binding on
 * again once the reward scene unloads, so it must be subscribed for the binding to come back. The
 * Factory sets up the use cases, including a pager over Constants.StampNote.Total items in pages
 * of PerPage.
 */
using System;
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Utility;
using CAFU.Pager.Domain.UseCase;
using CAFU.Pager.Presentation.Presenter;
using CAFU.Routing.Domain.UseCase;
using JalsaTia.Common.Avatar.Domain.Usecase;
using JalsaTia.Common.Avatar.Presentation.Presenter;
using JalsaTia.Common.ButtonTransition.Presentation.Presenter;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Soltadex.Application.Enumerates;
using JalsaTia.Soltadex.Presentation.View.Common;
using UniRx;
using UnityEngine;
using UnityEngine.SceneManagement;
using static JalsaTia.Common.FirebaseAnalytics.Utility.FirebaseAnalytics<JalsaTia.Soltadex.Util.FirebaseAnalytics>;

namespace JalsaTia.Soltadex.Presentation.Presenter
{
    public class StampNotePresenter :
        IButtonTransitionPresenter,
        IStampListRenderablePresenter,
        IAnalyticsPresenter,
        IAvatarPartsPresenter,
        IAvatarStorePresenter,
        IPagerPresenter
    {
        /// <summary>
        /// Set from outside. ShowStampNoteReward and the unload subscription toggle it, so it must
        /// be assigned before either runs.
        /// </summary>
        public BackButtonKeyBind KeyBind;

        public TransitionUseCase TransitionUseCase { get; private set; }

        public IAvatarPartsUseCase AvatarPartsUseCase { get; private set; }
        public IAvatarStoreUseCase AvatarStoreUseCase { get; private set; }

        public IPagerUseCase PagerUseCase { get; private set; }

        /// <summary>
        /// Holds the unload subscription so that its own callback can dispose it after the first
        /// event.
        /// </summary>
        private IDisposable Unloaded;

        private IRoutingUseCase RoutingUseCase { get; set; }

        public string AnalyticsSceneName => "stamp_note";

        public void Load()
        {
            Instance.LogEventShow(AnalyticsSceneName);

            // Parts load first because the store is built from their sprite map.
            this.LoadAvatarParts();
            this.LoadAvatarStore(this.GetAvatarParts().SpriteMap);
        }

        public bool IsNextPageStamped(int offset)
        {
            var stampCount = GetStampCount();
            // True only when some stamp lies past the current page. At offset 0, it needs more
            // than PerPage stamps.
            var endIndex = offset + Constants.StampNote.PerPage;

            return stampCount > endIndex;
        }

        public void ShowStampNoteReward()
        {
            // The count is saved and flushed before the reward scene loads, because that scene
            // reads this key to choose its timeline.
            PlayerPrefs.SetInt(Constants.CurrentStampCountSavePath, GetStampCount());
            PlayerPrefs.Save();

            // The load is additive, so this scene stays loaded underneath. The back key is turned
            // off while the reward scene is open.
            RoutingUseCase.LoadScene(SceneName.StampNote_Reward.GetFullQualifiedSceneName(), LoadSceneMode.Additive);
            KeyBind.enabled = false;
        }

        private int GetStampCount()
        {
            var models = this.GetAvatarModelList("StampAvatarList");

            return models.Count;
        }

        public bool IsRewardButtonActive()
        {
            var stampCount = GetStampCount();

            // The reward button needs at least 10 stamps: 9 gives false and 10 gives true.
            return stampCount >= 10;
        }

        public void ObserveEnableBackKeyBind()
        {
            // Take(1) plus the Dispose in the callback end the subscription after the first unload
            // of the reward scene.
            Unloaded = RoutingUseCase.OnUnloadSceneAsObservable(SceneName.StampNote_Reward.GetFullQualifiedSceneName())
                .Take(1)
                .Subscribe(_ =>
                {
                    KeyBind.enabled = true;
                    Unloaded.Dispose();
                });
        }

        public void OnPageChanged(int offset)
        {
            // Integer division turns the offset into a one-based page. Offset 0 is page 1, and
            // offset PerPage is page 2.
            var page = offset / Constants.StampNote.PerPage + 1;
            
            var parameters = new[]
            {
                new Parameter("page", page)
            };
            // The page number is logged as a parameter of a show event under this scene's name.
            Instance.LogEventShow(AnalyticsSceneName, parameters);
        }

        public class Factory : DefaultPresenterFactory<StampNotePresenter>
        {
            protected override void Initialize(StampNotePresenter instance)
            {
                base.Initialize(instance);

                instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
                instance.AvatarPartsUseCase = new AvatarPartsUseCase.Factory().Create();
                instance.AvatarStoreUseCase = new AvatarStoreUseCase.Factory().Create(Constants.KeyValueSavePath);
                // The pager starts at offset 0 and moves in steps of PerPage up to Total.
                instance.PagerUseCase = new PagerUseCase.Factory().Create(0, Constants.StampNote.PerPage, Constants.StampNote.Total);
                instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
            }
        }
    }
}
