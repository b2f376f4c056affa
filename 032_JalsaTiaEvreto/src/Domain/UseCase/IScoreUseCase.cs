/*
 * Singleton score use case: ILocalScoreUseCase's five score members plus reading the highest
 * score, a new-record check and SaveNewRecord.
 */
using CAFU.Core.Domain.UseCase;
using System;

namespace JalsaTia.Evreto.Domain.UseCase
{
  public interface IScoreUseCase : ISingletonUseCase
  {
    int GetScore();
    void SetScore(int score);
    void AddScore(int score);
    void ResetScore();
    IObservable<int> OnChangeScoreAsObservable();
    int GetHighestScore();
    bool IsNewRecord();
    void SaveNewRecord();
  }
}
