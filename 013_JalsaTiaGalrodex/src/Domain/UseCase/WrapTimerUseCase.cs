/*
 * Times a wrap attempt with a stopwatch and turns the elapsed time into a star rating that falls
 * from 5 towards 1 as time passes thresholds loaded from the repository. The Factory builds the
 * stopwatch, translator and repository before calling Initialize, which needs all three to load
 * the thresholds and subscribe to the stopwatch. Start, Stop, Pause and Resume only forward to the
 * stopwatch, and the rating and time change only through that subscription.
 */
using CAFU.Core;
using CAFU.Core.Domain.Translator;
using CAFU.Core.Domain.UseCase;
using CAFU.Generics.Domain.Repository;
using JalsaTia.Galrodex.Data.Entity;
using JalsaTia.Galrodex.Domain.Model;
using JalsaTia.Galrodex.Domain.Translator;
using System;
using UniRx;
using UnityModule;

namespace JalsaTia.Galrodex.Domain.UseCase {

  public class WrapTimerUseCase : IUseCase {

    private StopWatch StopWatch { get; set; }
    private ReactiveProperty<float> Time { get; set; } = new ReactiveProperty<float>(0f);

    private ISubject<int> EvaluationChangedSubject = new Subject<int>();
    /// <summary>
    /// Nothing in this class sets the rating back up to 5, so it carries over between timer runs.
    /// </summary>
    private int CurrentEvaluation { get; set; } = 5;

    public WrapTimerUseCase() { }

    public bool IsPlaying { get { return StopWatch.IsPlaying; } }

    private WrapEvaluationTranslator WrapEvaluationTranslator { get; set; }

    private IGenericRepository<WrapEvaluationEntityList> WrapEvaluationRepository { get; set; }

    private IWrapEvaluationModel WrapEvaluationModel { get; set; }

    private void Initialize() {
      WrapEvaluationModel = WrapEvaluationTranslator.Translate(WrapEvaluationRepository.GetEntity());

      StopWatch.TimeAsObservable.Subscribe(time => {
        // The checks run in sequence within one tick, so a tick past several thresholds lowers the
        // rating step by step and emits every value in between. With Star5Seconds 10, Star4Seconds
        // 20 and Star3Seconds above 25, a first tick at 25 emits 4 and then 3. The rating stops at
        // 1.
        if (CurrentEvaluation >= 5 && time > WrapEvaluationModel.Star5Seconds) {
          CurrentEvaluation = 4;
          EvaluationChangedSubject.OnNext(CurrentEvaluation);
        }

        if (CurrentEvaluation >= 4 && time > WrapEvaluationModel.Star4Seconds) {
          CurrentEvaluation = 3;
          EvaluationChangedSubject.OnNext(CurrentEvaluation);
        }

        if (CurrentEvaluation >= 3 && time > WrapEvaluationModel.Star3Seconds) {
          CurrentEvaluation = 2;
          EvaluationChangedSubject.OnNext(CurrentEvaluation);
        }

        if (CurrentEvaluation >= 2 && time > WrapEvaluationModel.Star2Seconds) {
          CurrentEvaluation = 1;
          EvaluationChangedSubject.OnNext(CurrentEvaluation);
        }

        // Time is set after the rating checks, so rating subscribers learn of a drop before timer
        // subscribers see the time that caused it.
        Time.Value = time;
      });
    }

    public void Start() {
      StopWatch.Start();
    }

    public void Stop() {
      StopWatch.Stop();
    }

    public void Pause() {
      StopWatch.Pause();
    }

    public void Resume() {
      StopWatch.Resume();
    }

    public float GetTime() {
      return Time.Value;
    }

    public IObservable<float> OnTimerAsObservable() {
      return Time.AsObservable();
    }

    public IObservable<int> OnEvaluationChangedAsObservable() {
      return EvaluationChangedSubject.AsObservable();
    }

    public class Factory : DefaultUseCaseFactory<WrapTimerUseCase> {

      protected override void Initialize(WrapTimerUseCase instance) {
        base.Initialize(instance);

        instance.StopWatch = new StopWatch();

        instance.WrapEvaluationTranslator = new DefaultTranslatorFactory<WrapEvaluationTranslator>().Create();

        instance.WrapEvaluationRepository = new GenericRepository<WrapEvaluationEntityList>.Factory().Create();

        instance.Initialize();
      }

    }

  }

}
