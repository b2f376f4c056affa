/*
 * Runs the reception scene as a chain of timelines, where each step starts when the previous
 * timeline stops or when the user taps a balloon. The order is: the show timeline, then the
 * prescription scene loaded additively, then the record-book timeline when that scene unloads,
 * then the combined-drugs signal. A tap plays the medicine interview, which ends in the allergy
 * signal. A second tap plays the allergy interview, which logs a successful analytics result and
 * transitions to the dispensing scene. The two signal subjects are created in Initialize, which
 * the factory calls after assigning the use cases. Each subject completes right after its single
 * value, so a view that subscribes late receives only the completion.
 */
using System;
using System.Linq;
using CAFU.Core.Presentation.Presenter;
using CAFU.Music.Domain.UseCase;
using CAFU.Music.Presentation.Presenter;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.SolraRio.Domain.Enumerates;
using static JalsaTia.SolraRio.Domain.Enumerates.TimelineName;
using JalsaTia.SolraRio.Domain.Model;
using JalsaTia.SolraRio.Domain.UseCase;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.SceneManagement;
using JalsaTia.SolraRio.Utility;
using CAFU.Routing.Domain.UseCase;
using CAFU.Routing.Domain.Model;

namespace JalsaTia.SolraRio.Presentation.Presenter
{
    /// <summary>
    /// 題材No.6:ジェネリック医薬品の調剤薬局で処方を受ける
    /// </summary>
    public class ReceptPresenter : ITimelinePresenter<Recept, SolraRio.Data.Entity.TimelineEntity.Recept>, IMusicPresenter<MusicName>
    {
        /// <summary>
        /// シーンを開始する
        /// </summary>
        public void StartScene()
        {
            // Background music is started before the show timeline, so it is already playing
            // during the intro.
            this.PlayMusic(MusicName.bgm2, true, true);
            PlayShowTimeline();
        }

        /// <summary>
        /// ショータイムラインを再生する
        /// </summary>
        void PlayShowTimeline()
        {
            // As with every director in this class, the stop handler is attached before Play so
            // that the stop event cannot be missed.
            var director = this.GetPlayableDirector(Recept.Show);
            // Timelineが再生終了したら、処方箋シーンへ遷移する
            director.OnBehaviourStopAsObservable().Subscribe(_ =>
            {
                RouteToReceptPrescriptionScnene();
            });
            // Timelineを再生する。
            director.Play();
        }

        /// <summary>
        /// 処方箋シーンへ遷移する
        /// </summary>
        void RouteToReceptPrescriptionScnene()
        {
            // The same fully qualified name is used to watch for the unload and to load the scene.
            // A mismatch would mean the unload notification never arrives and the chain stops
            // here.
            var sceneName = SceneName.Recept_Prescription.GetFullQualifiedSceneName();

            // The unload handler is subscribed before LoadScene. Take(1) makes only the first
            // unload of the prescription scene start the record-book timeline.
            RoutingUseCase.OnUnloadSceneAsObservable(sceneName)
                .Take(1)
                .Subscribe(_ =>
                {
                    // お薬手帳を取り出すTimelineを再生する
                    PlayRecordBookTimeline();
                });

            // Additive loading keeps this scene and its directors alive underneath the
            // prescription scene. The record-book director can therefore still be played once the
            // prescription scene unloads itself.
            RoutingUseCase.LoadScene(sceneName, LoadSceneMode.Additive);
        }

        /// <summary>
        /// お薬手帳を取り出すTimelineを再生する
        /// </summary>
        void PlayRecordBookTimeline()
        {
            var director = this.GetPlayableDirector(Recept.RecordBook);
            // Timelineが再生終了したら、患者がお薬手帳提示し、お薬相談に移る
            director.OnBehaviourStopAsObservable().Subscribe(_ =>
            {
                StartInterviewingCombinedDrugs();
            });
            // Timelineを再生する。
            director.Play();
        }

        /// <summary>
        /// 飲み合わせの薬相談を開始する
        /// </summary>
        void StartInterviewingCombinedDrugs()
        {
            // A single value is sent and the subject is then completed. If this method ran again,
            // Rx would ignore the second OnNext, so views are told about the combined-drugs step
            // only once.
            OnStartInterviewCombinedDrugs.OnNext(Unit.Default);
            OnStartInterviewCombinedDrugs.OnCompleted();
        }

        /// <summary>
        /// 飲み合わせの吹き出しタップ時の処理
        /// </summary>
        public void OnTapButtonCombinedDrugsBalloon()
        {
            // This is called by the view when the combined-drugs balloon is tapped, which is the
            // only way the flow moves past the combined-drugs signal.
            PlayInterviewMedicineTimeline();
        }

        /// <summary>
        /// 飲み合わせの相談Timelineを再生する
        /// </summary>
        void PlayInterviewMedicineTimeline()
        {
            // When the medicine interview stops, it hands off to the allergy signal, in the same
            // way that the record-book timeline hands off to the combined-drugs signal.
            var director = this.GetPlayableDirector(Recept.InterviewMedicine);
            director.OnBehaviourStopAsObservable().Subscribe(_ =>
            {
                StartInterviewingAllergy();
            });
            // Timelineを再生する。
            director.Play();
        }

        /// <summary>
        /// 病歴・アレルギーの薬相談を開始する
        /// </summary>
        void StartInterviewingAllergy()
        {
            // The allergy subject follows the same rule as the combined-drugs one: one value, then
            // completion, and any further value is ignored.
            OnStartInterviewAllergy.OnNext(Unit.Default);
            OnStartInterviewAllergy.OnCompleted();
        }

        /// <summary>
        /// 病歴・アレルギーの吹き出しタップ時の処理
        /// </summary>
        public void OnTapButtonAllergyBalloon()
        {
            // This is the only path to the allergy interview, and so the only path to the
            // analytics log and to the transition out of this scene.
            PlayInterviewAllergyTimeline();
        }

        /// <summary>
        /// 病歴・アレルギーの相談Timelineを再生する
        /// </summary>
        void PlayInterviewAllergyTimeline()
        {
            // This is the last timeline in the chain; its stop handler both reports the result and
            // leaves the scene.
            var director = this.GetPlayableDirector(Recept.InterviewAllergy);
            // Timelineが再生終了したら、次のシーンへ移行する
            director.OnBehaviourStopAsObservable().Subscribe(_ =>
            {
                // 処方箋シーンへ移行
                FirebaseAnalytics.Instance.LogEventResult<string>(AnalyticsSceneName, true);

                // By this point the result for "recept" has just been logged as true, so it is
                // logged only for users who reach the end of the allergy interview.
                TransformToPrescription();
            });
            // Timelineを再生する。
            director.Play();
        }

        /// <summary>
        /// 処方箋シーンへ移行
        /// </summary>
        void TransformToPrescription()
        {
            // The destination is asked of GetDispensingSceneUseCase, not taken from a fixed
            // SceneName. The move goes through TransitionUseCase instead of the additive routing
            // used for the prescription scene.
            TransitionUseCase.Transition(GetDispensingSceneUseCase.SceneName());
        }

        /// <summary>
        /// 患者の性別を取得
        /// </summary>
        public GenderType GetGenderType(PersonType personType)
        {
            // This is a pass-through to PersonUseCase, so the mapping from person to gender lives
            // there.
            return PersonUseCase.GetGenderType(personType);
        }

        /// <summary>
        /// 患者モデル取得
        /// </summary>
        public IPersonModel GetPersonModel(PersonType personType, FaceType faceType)
        {
            // The person and face types are forwarded unchanged, and PersonUseCase decides which
            // model is returned.
            return PersonUseCase.GetPersonModel(personType, faceType);
        }

        /// <summary>
        /// TimelineUseCaseを取得する
        /// </summary>
        public ITimelineUseCase<Recept, SolraRio.Data.Entity.TimelineEntity.Recept> TimelineUseCase { get; private set; }
        /// <summary>
        /// Music Use Case.
        /// </summary>
        public IMusicUseCase<MusicName> MusicUseCase
        {
            get;
            private set;
        }
        /// <summary>
        /// Routing Use Case.
        /// </summary>
        RoutingUseCase RoutingUseCase
        {
            get;
            set;
        }
        /// <summary>
        /// Transition Use Case.
        /// </summary>
        TransitionUseCase TransitionUseCase { get; set; }
        /// <summary>
        /// シーン名
        /// </summary>
        public string AnalyticsSceneName => "recept";
        /// <summary>
        /// Initialize Use Case.
        /// </summary>
        InitializeUseCase InitializeUseCase
        {
            get;
            set;
        }
        /// <summary>
        /// Person Use Case.
        /// </summary>
        PersonUseCase PersonUseCase
        {
            get;
            set;
        }
        /// <summary>
        /// GetDispensingScene Use Case.
        /// </summary>
        GetDispensingSceneUseCase GetDispensingSceneUseCase
        {
            get;
            set;
        }
        /// <summary>
        /// 飲み合わせの薬相談を開始した時に通知を飛ばすSubject
        /// </summary>
        Subject<Unit> OnStartInterviewCombinedDrugs
        {
            get;
            set;
        }
        /// <summary>
        /// The subject is exposed only as an observable, so views can listen but cannot push
        /// values. It is only valid after Initialize has created the subject.
        /// </summary>
        public IObservable<Unit> OnStartInterviewCombinedDrugsObservable()
        {
            return OnStartInterviewCombinedDrugs.AsObservable();
        }
        /// <summary>
        /// 病歴・アレルギー薬相談を開始した時に通知を飛ばすSubject
        /// </summary>
        Subject<Unit> OnStartInterviewAllergy
        {
            get;
            set;
        }
        /// <summary>
        /// Like the combined-drugs observable, this one stays unset until Initialize creates the
        /// allergy subject.
        /// </summary>
        public IObservable<Unit> OnStartInterviewAllergyObservable()
        {
            return OnStartInterviewAllergy.AsObservable();
        }
        #region Initialize
        /// <summary>
        /// Presenterの初期化処理を行う
        /// </summary>
        void Initialize()
        {
            // The subjects are created here, not where they are declared, so they exist once the
            // factory has called Initialize and before StartScene can emit on them.
            OnStartInterviewCombinedDrugs = new Subject<Unit>();
            OnStartInterviewAllergy = new Subject<Unit>();

            // The rewind runs on every creation of this presenter and depends on InitializeUseCase
            // already being assigned by the factory.
            InitializeUseCase.Rewind();
        }
        #region MyRegion
        /// <summary>
        /// ReceptPresenterのファクトリ
        /// </summary>
        public class Factory : DefaultPresenterFactory<ReceptPresenter>
        {
            /// <summary>
            /// 初期化
            /// </summary>
            /// <param name="instance">インスタンス</param>
            protected override void Initialize(ReceptPresenter instance)
            {
                base.Initialize(instance);
                instance.TimelineUseCase = new TimelineUseCase<Recept, SolraRio.Data.Entity.TimelineEntity.Recept>.Factory().Create();
                instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
                instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
                instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
                instance.InitializeUseCase = new InitializeUseCase.Factory().Create();
                instance.PersonUseCase = new PersonUseCase.Factory().Create();
                instance.GetDispensingSceneUseCase = new GetDispensingSceneUseCase.Factory().Create();
                // Initialize must come after the assignments above, because it calls
                // InitializeUseCase.Rewind.
                instance.Initialize();
            }
        }
        #endregion
        #endregion
    }
}
