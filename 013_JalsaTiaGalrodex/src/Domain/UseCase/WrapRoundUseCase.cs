/*
 * Keeps the ordered list of round models read from the repository together with the current round
 * index and phase, and signals round starts to subscribers. The list starts empty from the
 * Factory, so InitRoundInfo must run before the round queries return anything. Rounds are indexed
 * from zero and CurrentRound starts at zero. Only NextRound moves the index, nothing here moves it
 * back, and rebuilding the list leaves it where it was. Phase is stored as given and nothing in
 * this class checks it.
 */
using CAFU.Core;
using CAFU.Core.Domain.Translator;
using CAFU.Core.Domain.UseCase;
using CAFU.Generics.Domain.Repository;
using JalsaTia.Galrodex.Data.Entity;
using JalsaTia.Galrodex.Domain.Model;
using JalsaTia.Galrodex.Domain.Translator;
using System;
using System.Collections.Generic;
using UniRx;

namespace JalsaTia.Galrodex.Domain.UseCase {

  public class WrapRoundUseCase : IUseCase {

    public enum Phase {
      Stay,
      DecidePosition,
      Cut
    }

    public int TotalRound { get { return WrapRoundModelList.Count; } }
    public Phase CurrentPhase { get; private set; }

    private IWrapRoundModelList WrapRoundModelList { get; set; }
    private int CurrentRound { get; set; }
    private ISubject<Unit> BeginSubject { get; set; } = new Subject<Unit>();

    public WrapRoundUseCase() { }

    private WrapRoundTranslator WrapRoundTranslator { get; set; }

    private IGenericRepository<WrapRoundEntityList> WrapRoundRepository { get; set; }

    public void InitRoundInfo() {
      WrapRoundEntityList entity = WrapRoundRepository.GetEntity();

      // Clearing first makes a second call replace the rounds rather than append a duplicate set,
      // and each round gets its position in the entity list as its index.
      WrapRoundModelList.Clear();
      for (int i = 0; i < entity.List.Count; i++) {
        var round = entity.List[i];
        WrapRoundModelList.Add(WrapRoundTranslator.Translate(i, round));
      }
    }

    public void BeginRound() {
      BeginSubject.OnNext(Unit.Default);
    }

    public void NextRound() {
      // The check runs before the increment, so the index may reach Count: with 3 rounds, moving
      // on from 2 gives 3, after which GetCurrentRoundModel and any further NextRound call throw.
      if (CurrentRound >= WrapRoundModelList.Count) {
        throw new IndexOutOfRangeException("Current wrap round is out of range.");
      }
      CurrentRound++;
    }

    public void SetPhase(Phase phase) {
      CurrentPhase = phase;
    }

    public bool IsLastRound() {
      // With an empty list Count - 1 is -1, so this is false while CurrentRound is zero or more.
      return CurrentRound == WrapRoundModelList.Count - 1;
    }

    public IWrapRoundModel GetCurrentRoundModel() {
      if (CurrentRound >= WrapRoundModelList.Count) {
        throw new IndexOutOfRangeException("Current wrap round is out of range.");
      }

      return WrapRoundModelList.GetRoundModel(CurrentRound);
    }

    public IWrapRoundModel GetRoundModel(int index) {
      return WrapRoundModelList.GetRoundModel(index);
    }

    public IWrapRoundModelList GetRoundModelList() {
      return WrapRoundModelList;
    }

    public void SetDishModel(int index, IDishModel dishModel) {
      WrapRoundModelList.GetRoundModel(index).SetDishModel(dishModel);
    }

    public void ClearWrapRoundModelList() {
      WrapRoundModelList.Clear();
    }

    public IObservable<Unit> OnRoundBeginAsObservable() {
      return BeginSubject.AsObservable();
    }

    public class Factory : DefaultUseCaseFactory<WrapRoundUseCase> {

      protected override void Initialize(WrapRoundUseCase instance) {
        base.Initialize(instance);

        instance.WrapRoundModelList = new WrapRoundModelList.Factory().Create();

        instance.WrapRoundRepository = new GenericRepository<WrapRoundEntityList>.Factory().Create();

        instance.WrapRoundTranslator = new DefaultTranslatorFactory<WrapRoundTranslator>().Create();
      }

    }

  }

}
