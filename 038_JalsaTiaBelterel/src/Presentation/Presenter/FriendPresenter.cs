/*
 * Presenter for the friend-selection scene. It starts music and the Show timeline, enables
 * interaction through EventActivator once that timeline stops, and answers availability and heart
 * queries through FriendUseCase. Tapping a friend records the AvatarType and transitions to the
 * BaseMake or Make scene depending on the avatar, while the back button goes to Title.
 * Availability flags from the view are relayed through a bool subject that other code observes.
 * The Factory must create every use case and the subject, because the private properties have no
 * other setter.
 */
using System;
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Utility;
using CAFU.Music.Domain.UseCase;
using CAFU.Music.Presentation.Presenter;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Belterel.Application.Enumerate;
using static JalsaTia.Belterel.Data.Entity.TimelineEntity;
using JalsaTia.Belterel.Domain.UseCase;
using JalsaTia.Belterel.Presentation.Presenter.Component;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityModule;

namespace JalsaTia.Belterel.Presentation.Presenter
{
    public class FriendPresenter :
        IMusicPresenter<MusicName>,
        ITimelinePresenter<TimelineName.Friend, Friend>,
        IBackButtonPresenter,
        IFirebaseAnalyticsPresenter
    {
        // View からの入力を処理
        // Model の更新依頼を出力
        public IMusicUseCase<MusicName> MusicUseCase { get; private set; }
        public ITimelineUseCase<TimelineName.Friend, Friend> TimelineUseCase { get; private set; }

        #region Analytics
        /// <summary>
        /// An interpolated string with no placeholders, so the value is always "friend".
        /// </summary>
        public string AnalyticsSceneName => $"friend";
        #endregion

        TransitionUseCase TransitionUseCase { get; set;}
        /// <summary>
        /// Receives the tapped avatar in OnTapFriendButton before the scene changes.
        /// </summary>
        IAvatarTypeUseCase AvatarTypeUseCase { get; set;}
        IFriendUseCase FriendUseCase { get; set;}
        /// <summary>
        /// The Factory creates this as a plain Subject. It is written by PlayUnavailableVoice and
        /// read only through OnTapFriendButtonAsObservable.
        /// </summary>
        ISubject<bool> OnTapFriendButtonSubject { get; set; }

        #region scene flow

        /// <summary>
        /// シーンスタートI/F
        /// </summary>
        public void StartScene()
        {
            this.PlayMusic(MusicName.Title, true, true);
            StartObservingFinishedShowTimeline();
            StartShowTimeline();
        }
        #endregion

        /// <summary>
        /// IFriendController
        /// </summary>
        public void PlayUnavailableVoice(bool available)
        {
            // Pushes the flag to every current subscriber. A Subject keeps no value, so
            // subscribers added later never see it.
            OnTapFriendButtonSubject.OnNext(available);
        }
        public bool AvailableFriend(AvatarType avatarType)
        {
            // Whether a friend can be chosen is decided entirely by FriendUseCase; this presenter
            // only relays the answer.
            return FriendUseCase.AvailableFriend(avatarType);
        }

        public bool UnlockedHeart(AvatarType avatarType, int heartIndex)
        {
            // heartIndex is passed through unchecked, so its valid range is whatever FriendUseCase
            // accepts.
            return FriendUseCase.UnlockedHeart(avatarType, heartIndex);
        }

        /// <summary>
        /// back button
        /// </summary>
        public void OnTapBackButton()
        {
            TransitionToPrevScene();
        }

        /// <summary>
        /// friend botton
        /// </summary>
        /// <param name="avatarType"></param>
        public void OnTapFriendButton(AvatarType avatarType)
        {
            /* ユースケースを操作 */
            AvatarTypeUseCase.SelectAvatarType(avatarType);

            /* 遷移 */
            TransitionToNextScene(avatarType);
        }

        public IObservable<bool> OnTapFriendButtonAsObservable()
        {
            // Exposes the subject as read-only, so observers cannot push their own availability
            // values.
            return OnTapFriendButtonSubject.AsObservable();
        }

        /// <summary>
        /// show回収が完了した際の処理
        /// </summary>
        void StartObservingFinishedShowTimeline()
        {
            var information = this.GetPlayableDirector(TimelineName.Friend.Show).OnBehaviourStopAsObservable();
            // EventActivator is activated only after the Show timeline stops, so view interaction
            // begins once the avatars have appeared.
            information.Subscribe(_ =>
            {
                // アバター登場後インタラクションを有効
                Singleton<EventActivator>.Instance.Activate();
            });
        }

        void StartShowTimeline()
        {
            this.GetPlayableDirector(TimelineName.Friend.Show).Play();
        }
        void TransitionToPrevScene()
        {
            // Back always returns to the Title scene, whatever avatar was selected earlier.
            TransitionUseCase.Transition(
                SceneNameExtension.GetFullQualifiedSceneName
                (SceneName.Title)
            );
        }

        void TransitionToNextScene(AvatarType avatarType)
        {
            // Called only after the avatar type has been selected in OnTapFriendButton, so the
            // selection is recorded before the transition begins.
            TransitionUseCase.Transition(
                GetFullQualifiedNextSceneName(avatarType)
            );
        }

        string GetFullQualifiedNextSceneName(AvatarType avatarType)
        {
            // Avatar types split into two flows. Casual, Princess and Japanism go to BaseMake,
            // while Rabbit, Squirre and Clown go straight to Make; for example, Princess yields
            // the full BaseMake scene name. Any other value throws NotImplementedException, so a
            // new AvatarType needs a case here.
            switch (avatarType)
            {
                case AvatarType.Casual:
                case AvatarType.Princess:
                case AvatarType.Japanism:
                    return SceneNameExtension.GetFullQualifiedSceneName
                                    (SceneName.BaseMake);
                case AvatarType.Rabbit:
                case AvatarType.Squirre:
                case AvatarType.Clown:
                    return SceneNameExtension.GetFullQualifiedSceneName
                                    (SceneName.Make);
                default:
                    throw new System.NotImplementedException();
            }
        }


        void Initialize()
        {

        }

        #region Factory
        public class Factory : DefaultPresenterFactory<FriendPresenter>
        {
            protected override void Initialize(FriendPresenter instance)
            {
                // The base setup runs before any use case is created, and Initialize runs only
                // after all properties are set.
                base.Initialize(instance);

                instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
                instance.TimelineUseCase = new TimelineUseCase<TimelineName.Friend, Friend>.Factory().Create();
                instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
                instance.AvatarTypeUseCase = new AvatarTypeUseCase.Factory().Create();
                instance.FriendUseCase = new FriendUseCase.Factory().Create();
                // The subject is created here because PlayUnavailableVoice and
                // OnTapFriendButtonAsObservable would fail on a null property.
                instance.OnTapFriendButtonSubject = new Subject<bool>();

                instance.Initialize();
            }
        }
        #endregion
    }
}
