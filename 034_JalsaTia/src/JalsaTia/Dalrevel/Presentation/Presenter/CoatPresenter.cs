/*
 * Runs the coat scene. StartScene plays the main music and the Show timeline, then watches
 * CoatUseCase's finish count and moves to the Fry scene once the count exceeds 2. Each skewer type
 * (Shrimp, Pork, QuailsEgg) has its own drop-bowl, bat-loop and put-bat timelines. When a put-bat
 * timeline stops, the finish count goes up, and that feeds back into the StartScene subscription.
 * The moving skewer type and the finish count are kept in CoatUseCase. The nested Factory must
 * assign all four use cases before any method here is called.
 */
using System;
using System.Linq;
using CAFU.Core.Presentation.Presenter;
using CAFU.Music.Domain.UseCase;
using CAFU.Music.Presentation.Presenter;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using Domain.UseCase;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Dalrevel.Application.Enumerate;
using static JalsaTia.Dalrevel.Data.Entity.TimelineEntity;
using UniRx;
using UniRx.Triggers;

namespace JalsaTia.Dalrevel.Presentation.Presenter
{
    public class CoatPresenter : IMusicPresenter<MusicName>, ITimelinePresenter<TimelineName.Coat, Coat>
    {
        /// <summary>
        /// Set only by the Factory. Used by the PlayMusic extension in StartScene.
        /// </summary>
        public IMusicUseCase<MusicName> MusicUseCase { get; private set; }

        TransitionUseCase TransitionUseCase { get; set; }
        /// <summary>
        /// Supplies the playable directors that GetPlayableDirector looks up by TimelineName.Coat
        /// value.
        /// </summary>
        public ITimelineUseCase<TimelineName.Coat, Coat> TimelineUseCase { get; set; }

        /// <summary>
        /// Holds the state shared across this scene: the finish count and the skewer type currently
        /// moving.
        /// </summary>
        CoatUseCase CoatUseCase { get; set; }

        public string AnalyticsSceneName => "coat";
        
        /// <summary>
        /// Requires the Factory to have wired CoatUseCase, or the subscription below throws on a
        /// null use case.
        /// </summary>
        public void StartScene()
        {
            this.PlayMusic(MusicName.BgmMain, true, true);
            this.GetPlayableDirector(TimelineName.Coat.Show).Play();
            // The filter passes only counts of 3 or more, so counts 1 and 2 do nothing and 3
            // triggers the transition. The subscription reacts to every later emitted value above
            // 2 as well.
            CoatUseCase.OnFinishCountAsObservable().Where(x => x > 2).Subscribe(x => MoveToNextScene());
        }

        void MoveToNextScene()
        {
            // The target scene is chosen here alone. The count threshold that leads here lives in
            // StartScene.
            TransitionUseCase.Transition(SceneName.Fry.GetFullQualifiedSceneName());
        }

        public void StopShowBowl1Loop()
        {
            this.GetPlayableDirector(TimelineName.Coat.Show_Bowl1Loop).Stop();
        }

        /// <summary>
        /// Each skewer type maps to a numbered timeline: Shrimp to 1, Pork to 2, QuailsEgg to 3.
        /// Any other value plays nothing.
        /// </summary>
        public void PlayDropBowl(SkewerType type)
        {
            if (type == SkewerType.Shrimp)
            {
                this.GetPlayableDirector(TimelineName.Coat.DropBowl1).Play();
            }
            else if (type == SkewerType.Pork)
            {
                this.GetPlayableDirector(TimelineName.Coat.DropBowl2).Play();
            }
            else if (type == SkewerType.QuailsEgg)
            {
                this.GetPlayableDirector(TimelineName.Coat.DropBowl3).Play();
            }
        }

        /// <summary>
        /// Uses the same type-to-number mapping as PlayDropBowl, but stops that drop's bat loop
        /// instead of playing a timeline.
        /// </summary>
        public void StopDropBowlBatLoop(SkewerType type)
        {
            if (type == SkewerType.Shrimp)
            {
                this.GetPlayableDirector(TimelineName.Coat.DropBowl1_Bat1Loop).Stop();
            }
            else if (type == SkewerType.Pork)
            {
                this.GetPlayableDirector(TimelineName.Coat.DropBowl2_Bat2Loop).Stop();
            }
            else if (type == SkewerType.QuailsEgg)
            {
                this.GetPlayableDirector(TimelineName.Coat.DropBowl3_Bat3Loop).Stop();
            }
        }

        /// <summary>
        /// Starting a put-bat timeline also arms the finish counting. Each time that director's
        /// behaviour stops, OnFinishPutBat increments the count that StartScene is watching.
        /// </summary>
        public void PlayPutBat(SkewerType type)
        {
            if (type == SkewerType.Shrimp)
            {
                var putBat = this.GetPlayableDirector(TimelineName.Coat.PutBat1);
                putBat.Play();
                // The subscription is made after Play and is added on every call, so each one
                // reacts to the director's stop events from then on.
                putBat.OnBehaviourStopAsObservable().Subscribe(x => OnFinishPutBat());
            }
            else if (type == SkewerType.Pork)
            {
                var putBat = this.GetPlayableDirector(TimelineName.Coat.PutBat2);
                putBat.Play();
                putBat.OnBehaviourStopAsObservable().Subscribe(x => OnFinishPutBat());
            }
            else if (type == SkewerType.QuailsEgg)
            {
                var putBat = this.GetPlayableDirector(TimelineName.Coat.PutBat3);
                putBat.Play();
                putBat.OnBehaviourStopAsObservable().Subscribe(x => OnFinishPutBat());
            }
        }

        /// <summary>
        /// The only path in this class that raises the finish count. It is reached through the
        /// put-bat stop subscriptions.
        /// </summary>
        void OnFinishPutBat()
        {
            IncrementFinishCount();
        }
        System.IObservable<int> OnFinishCountAsObservable()
        {
            return CoatUseCase.OnFinishCountAsObservable();
        }
        void IncrementFinishCount()
        {
            CoatUseCase.IncrementFinishCount();
        }

        /// <summary>
        /// Stores the type in CoatUseCase, so other code reading GetMovingSkewerType sees the same
        /// value.
        /// </summary>
        public void SetMovingSkewerType(SkewerType type)
        {
            CoatUseCase.SetMovingSkewerType(type);
        }
        public SkewerType GetMovingSkewerType()
        {
            return CoatUseCase.GetMovingSkewerType();
        }
        public int GetFinishCount()
        {
            return CoatUseCase.GetFinishCount();
        }



        public void OnTapButtonBack()
        {
            TransitionUseCase.Transition(SceneName.Menu.GetFullQualifiedSceneName());
        }

        /// <summary>
        /// Builds a fresh use case for music, timeline, transition and coat logic through their own
        /// factories. This must happen before StartScene.
        /// </summary>
        public class Factory : DefaultPresenterFactory<CoatPresenter>
        {
            protected override void Initialize(CoatPresenter instance)
            {
                base.Initialize(instance);

                instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
                instance.TimelineUseCase = new TimelineUseCase<TimelineName.Coat, Coat>.Factory().Create();
                instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
                instance.CoatUseCase = new CoatUseCase.Factory().Create();
            }
        }
    }
}
