/*
 * Drives a round's timing from a StopWatch. The factory creates the stopwatch, repository and
 * translator, and then Initialize loads the timer settings into a model and subscribes to the
 * stopwatch's elapsed-time stream. On each time value the model's passed time is updated. The rush
 * signal and each step-spawn signal fire once their thresholds are reached, and reaching the total
 * time stops the watch and raises the completion signal. Start, Stop, Pause and Resume forward to
 * the stopwatch, and the Started flag gates Pause, Resume and the pause and resume streams.
 */
using System;
using CAFU.Core.Domain.Translator;
using CAFU.Core.Domain.UseCase;
using CAFU.Core.Utility;
using static CAFU.Generics.Data.DataStore.GenericEntityContainerDataStore;
using CAFU.Generics.Domain.Repository;
using JalsaTia.Galrodex.Data.Entity;
using JalsaTia.Galrodex.Domain.Model;
using JalsaTia.Galrodex.Domain.Translator;
using UniRx;
using UnityModule;

namespace JalsaTia.Galrodex.Domain.UseCase
{
    /// <summary>
    ///     Usecase of ZiplocTimer.
    /// </summary>
    public class ZiplocTimerUseCase : IUseCase
    {
        #region フィールド
        /// <summary>
        /// These three subjects are the outgoing event channels. They are handed out only through
        /// AsObservable, so subscribers can listen but cannot push events into them.
        /// </summary>
        private ISubject<Unit> RushTimingSubject { get; set; } = new Subject<Unit>();
        private ISubject<Unit> StepSpawnSubject { get; set; } = new Subject<Unit>();
        private ISubject<Unit> TimerCompleteSubject { get; set; } = new Subject<Unit>();
        #endregion

        #region Properties

        /// <summary>
        ///     Accessor for time observable.
        /// </summary>
        private IZiplocTimerModel ZiplocTimerModel { get; set; }

        /// <summary>
        ///     StopWatch's instance.
        /// </summary>
        private StopWatch StopWatch { get; set; }

        /// <summary>
        ///     IGenericRepository's instance.
        /// </summary>
        private IGenericRepository<ZiplocTimerEntity> ZiplocTimerRepository { get; set; }

        /// <summary>
        ///     Translator's instance.
        /// </summary>
        private ZiplocTimerTranslator ZiplocTimerTranslator { get; set; }

        /// <summary>
        ///     計測をスタートしたかどうかを取得する.
        /// </summary>
        private bool Started { get; set; }

        /// <summary>
        /// ラッシュタイミングを迎えたかどうかのフラグ.
        /// </summary>
        private bool Rush { get; set; }
        /// <summary>
        /// ステップアイテムのスポーンを行ったかのフラグ.
        /// </summary>
        private bool[] StepSpawns { get; set; }
        #endregion

        #region Initialize

        /// <summary>
        ///     Initialize.
        /// </summary>
        private void Initialize()
        {
            // Get entity from repository and translate to the model.
            // リポジトリから呼んだエンティティを変換してくる.
            ZiplocTimerModel = ZiplocTimerTranslator.Translate(ZiplocTimerRepository.GetEntity());
            // One flag per step spawn time, indexed in parallel with StepSpawnTimes, so each step
            // signal fires at most once.
            StepSpawns = new bool[ZiplocTimerModel.StepSpawnTimes.Length];
            for (var i = 0; i < StepSpawns.Length; i++)
            {
                StepSpawns[i] = false;
            }

            // Subscribe to time subject.
            // 秒数のSubjectを登録する.
            StopWatch.TimeAsObservable.Subscribe(time =>
            {
                // Set time to model
                // 何秒経ったかの情報をセットしている.
                ZiplocTimerModel.SetPassedTime(time);

                // Rushタイミングのスポーンを行うかを判定する.
                if (time >= ZiplocTimerModel.RushTime && !Rush)
                {
                    // Fires at most once per instance: Rush is only ever set to true, and nothing
                    // resets it, so later ticks past RushTime do nothing, even after Stop and
                    // Start.
                    RushTimingSubject.OnNext(Unit.Default);
                    Rush = true;
                }

                // ステップのスポーンを行うかを判定する.
                for (int i = 0; i < ZiplocTimerModel.StepSpawnTimes.Length; i++)
                {
                    // Each step is checked on its own, so one tick can fire several steps. For
                    // example, with times {10, 20}, ticks at 12 and 21 fire step 0 and then step
                    // 1, while a single first tick at 21 fires both.
                    if (time >= ZiplocTimerModel.StepSpawnTimes[i] && !StepSpawns[i])
                    {
                        StepSpawnSubject.OnNext(Unit.Default);
                        StepSpawns[i] = true;
                    }
                }

                // タイマー完了のSubjectを呼ぶ、測定終了.
                if (time >= ZiplocTimerModel.Time)
                {
                    // Stop runs before the completion event, so handlers of that event already see
                    // Started as false, and Pause and Resume become no-ops.
                    Stop();
                    TimerCompleteSubject.OnNext(Unit.Default);
                }
            });
        }
        #endregion

        #region OnTimeAsObserable

        /// <summary>
        ///     Accessor for remain time.
        /// </summary>
        /// <returns></returns>
        public IObservable<float> OnRemainTimePercentageAsObservable()
        {
            return ZiplocTimerModel.RemainTimePercentage.AsObservable();
        }

        /// <summary>
        ///     ラッシュタイミングを取得する.
        /// </summary>
        /// <returns></returns>
        public IObservable<Unit> OnRushTimingAsObservable()
        {
            return RushTimingSubject.AsObservable<Unit>();
        }

        /// <summary>
        ///     ステップアイテムの生成タイミングを取得する.
        /// </summary>
        /// <returns></returns>
        public IObservable<Unit> OnStepSpawnAsObservable()
        {
            return StepSpawnSubject.AsObservable<Unit>();
        }

        public IObservable<Unit> OnTimeCompleteAsObservable()
        {
            return TimerCompleteSubject.AsObservable<Unit>();
        }

        #endregion

        #region OnTimerPauseAsObservableParameter

        /// <summary>
        ///     Accessor for paused.
        /// </summary>
        /// <returns></returns>
        public IObservable<Unit> OnTimerPauseAsObservable()
        {
            // Passes only a not-playing value while Started is true, which is a pause. Stop clears
            // Started before stopping the watch, so a stop is not reported here.
            return StopWatch.IsPlayingAsObservable.Where(v => Started && !v).AsUnitObservable();
        }

        #endregion

        #region OnTimerResumeAsObservableParameter

        /// <summary>
        ///     Accessor for Resumed.
        /// </summary>
        /// <returns></returns>
        public IObservable<Unit> OnTimerResumeAsObservable()
        {
            // Passes only a playing value while Started is true, which is a resume after a pause.
            return StopWatch.IsPlayingAsObservable.Where(v => Started && v).AsUnitObservable();
        }

        #endregion

        #region Start, Stop

        public bool IsPlaying => StopWatch.IsPlaying;

        /// <summary>
        ///     Start.
        /// </summary>
        public void Start()
        {
            // Started is set after StopWatch.Start, so any playing value emitted during the start
            // is filtered out of OnTimerResumeAsObservable.
            StopWatch.Start();
            Started = true;
        }

        /// <summary>
        ///     Stop
        /// </summary>
        public void Stop()
        {
            // Started is cleared before StopWatch.Stop, so the not-playing value that stopping
            // produces is filtered out of OnTimerPauseAsObservable.
            Started = false;
            StopWatch.Stop();
        }

        /// <summary>
        ///     Pause.
        /// </summary>
        public void Pause()
        {
            // If not playing no operation.
            if (!Started) return;

            // Call pause.
            StopWatch.Pause();
        }

        #endregion

        #region Resume 再開

        /// <summary>
        ///     Resume.
        /// </summary>
        public void Resume()
        {
            // If not playing no operation.
            if (!Started) return;

            // Call resume.
            StopWatch.Resume();
        }

        #endregion

        #region IUseCaseFactory

        /// <summary>
        ///     IUseCaseFactory's default implementation of ZiplocTimerUseCase.
        /// </summary>
        public class Factory : DefaultUseCaseFactory<ZiplocTimerUseCase>
        {
            #region Initialize

            /// <summary>
            ///     Initialize to the instance.
            /// </summary>
            /// <param name="instance">Instance.</param>
            protected override void Initialize(ZiplocTimerUseCase instance)
            {
                // Initialize base.
                base.Initialize(instance);

                // Create StopWatch.
                instance.StopWatch = new StopWatch();

                // Create GenericRepository.
                instance.ZiplocTimerRepository =
                    new GenericRepository<ZiplocTimerEntity, DefaultResolver>.Factory().Create();

                // The translator must exist before the Initialize call below, which uses it
                // together with the repository and the stopwatch's time stream.
                instance.ZiplocTimerTranslator = new DefaultTranslatorFactory<ZiplocTimerTranslator>().Create();

                // Initialize process.
                instance.Initialize();
            }

            #endregion
        }

        #endregion
    }
}
