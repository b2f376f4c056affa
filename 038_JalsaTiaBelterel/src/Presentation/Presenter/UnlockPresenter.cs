/*
 * Runs the unlock scene. It starts the title music, and half a second later it increments the
 * heart count through the friend use case. When the view reports a shown heart, the current count
 * is sent to Firebase Analytics and UnlockFriend is tried for that avatar. If the friend unlocks,
 * the matching clear timeline plays, and its stop triggers the transition to the Finish scene;
 * otherwise the transition happens at once. The remaining public methods pass queries and
 * notifications from the friend use case straight through to the view. The Factory assigns the use
 * cases and then calls Initialize, which is empty.
 */
using System;
using UnityEngine;
using UnityModule;
using UniRx;
using UnityEngine.Playables;
using UniRx.Triggers;
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Utility;
using CAFU.Routing.Domain.UseCase;
using CAFU.Music.Domain.UseCase;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Routing.Domain.Model;
using CAFU.Music.Presentation.Presenter;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Belterel.Application;
using JalsaTia.Belterel.Domain.UseCase;
using JalsaTia.Belterel.Domain.UseCase.Cosmetics;
using JalsaTia.Belterel.Application.Enumerate;
using JalsaTia.Belterel.Data.Entity;

namespace JalsaTia.Belterel.Presentation.Presenter
{
    public class UnlockPresenter :
        IMusicPresenter<MusicName>,
        ITimelinePresenter<TimelineName.Unlock, TimelineEntity.Unlock>
    {
        // UseCase
        public IMusicUseCase<MusicName> MusicUseCase { get; private set; }
        public ITimelineUseCase<TimelineName.Unlock, TimelineEntity.Unlock> TimelineUseCase { get; private set; }

        // 解析用識別名
        public string AnalyticsSceneName => "unlock";

        // 専用のUseCase
        TransitionUseCase TransitionUseCase { get; set; }
        IFriendUseCase FriendUseCase { get; set; }

        // 開始
        public void StartScene()
        {
            // BGMの再生
            this.PlayMusic(MusicName.Title, true, true);

            // ハートのカウントをインクリメント
            IncrementHeartCount();
        }

        // ハートが表示された時の処理
        public void ShownHeart(AvatarType avatarType)
        {
            // ハートのカウントを解析に送信
            var score = FriendUseCase.GetHeartCount();
            // The score is read and logged before UnlockFriend runs, and the scene name "unlock"
            // serves as the event's scene identifier.
            FirebaseAnalytics.Instance.LogEventScore(AnalyticsSceneName, score);

            // 解放された場合はクリア演出を再生してから遷移
            if (FriendUseCase.UnlockFriend(avatarType))
            {
                // Rabbit plays Clear1, Squirre plays Clear2 and Clown plays Clear3. An unlocked
                // avatar type matching none of these cases plays no timeline and starts no
                // transition, because the switch has no default.
                switch (avatarType)
                {
                    case AvatarType.Rabbit:
                        // The stop handler is attached before Play, so the transition waits until
                        // the clear timeline ends. A fresh subscription is added each time this
                        // branch runs.
                        this.GetPlayableDirector(TimelineName.Unlock.Clear1)
                            .OnBehaviourStopAsObservable()
                            .Subscribe((_) => TransitionToNextScene());
                        this.GetPlayableDirector(TimelineName.Unlock.Clear1).Play();
                        break;

                    case AvatarType.Squirre:
                        this.GetPlayableDirector(TimelineName.Unlock.Clear2)
                            .OnBehaviourStopAsObservable()
                            .Subscribe((_) => TransitionToNextScene());
                        this.GetPlayableDirector(TimelineName.Unlock.Clear2).Play();
                        break;

                    case AvatarType.Clown:
                        this.GetPlayableDirector(TimelineName.Unlock.Clear3)
                            .OnBehaviourStopAsObservable()
                            .Subscribe((_) => TransitionToNextScene());
                        this.GetPlayableDirector(TimelineName.Unlock.Clear3).Play();
                        break;
                }
            }
            // そうでなければそのまま次のシーンへ遷移
            else
            {
                // If no friend unlocks, the scene moves on straight away, with no clear timeline.
                TransitionToNextScene();
            }
        }

        // フレンドが利用可能かどうか
        public bool AvailableFriend(AvatarType avatarType)
        {
            return FriendUseCase.AvailableFriend(avatarType);
        }

        // ハートを取得済みかどうか
        public bool UnlockedHeart(AvatarType avatarType, int heartIndex)
        {
            return FriendUseCase.UnlockedHeart(avatarType, heartIndex);
        }

        // ハートを表示するかどうか
        public bool ShowHeart(AvatarType avatarType, int heartIndex)
        {
            return FriendUseCase.ShowHeart(avatarType, heartIndex);
        }

        // 再生済みかどうか
        public bool HasBeenPlayed()
        {
            return FriendUseCase.HasBeenPlayed();
        }

        // アンロックしたFriendのモデルを取得する
        public IFriendModel GetUnlockFriendModel()
        {
            // This returns whatever model the friend use case holds for the unlocked friend; the
            // presenter keeps no copy of it.
            return FriendUseCase.GetUnlockFriendModel();
        }

        // アンロックしたFriendをアンロックしたタイミングで通知する
        public IObservable<IFriendModel> OnUnlockFriendAsObservable()
        {
            // The view can subscribe here to react at the moment of unlocking, instead of polling
            // GetUnlockFriendModel.
            return FriendUseCase.OnUnlockFriendAsObservable();
        }

        // ハートが表示された時に通知する
        public IObservable<Unit> OnShowHeartAsObservable()
        {
            return FriendUseCase.OnShowHeartAsObservable();
        }

        // ハートのカウントをインクリメントする
        void IncrementHeartCount()
        {
            // The increment waits 0.5 seconds after StartScene and fires once. The subscription is
            // not stored, so it cannot be cancelled from here.
            Observable.Timer(System.TimeSpan.FromSeconds(0.5))
                .Subscribe(_ => FriendUseCase.IncrementHeartCount());
        }

        // 次のシーンへ遷移する
        void TransitionToNextScene()
        {
            // Every path out of the unlock scene ends here, in the Finish scene given by its fully
            // qualified name.
            TransitionUseCase.Transition(SceneName.Finish.GetFullQualifiedSceneName());
        }

        // 初期化
        void Initialize()
        {
        }


        public class Factory : DefaultPresenterFactory<UnlockPresenter>
        {
            // 初期化
            protected override void Initialize(UnlockPresenter instance)
            {
                // The base initialization runs before the use cases are assigned, and Initialize
                // is called last, matching the order in the title presenter's factory.
                base.Initialize(instance);

                instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
                instance.TimelineUseCase = new TimelineUseCase<TimelineName.Unlock, TimelineEntity.Unlock>.Factory().Create();

                // The full namespace stops the name from resolving to the presenter's
                // TransitionUseCase property inside this nested class.
                instance.TransitionUseCase = new JalsaTia.Common.Transition.Domain.UseCase.TransitionUseCase.Factory().Create();
                instance.FriendUseCase = new FriendUseCase.Factory().Create();

                instance.Initialize();
            }
        }
    }
}
