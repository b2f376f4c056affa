/*
 * Non-singleton score access: get, set, add, reset, and a stream of int score changes.
 */
using CAFU.Core.Domain.UseCase;
using System;

namespace JalsaTia.Evreto.Domain.UseCase
{
  public interface ILocalScoreUseCase : IUseCase
  {
    int GetScore();
    void SetScore(int score);
    void AddScore(int score);
    void ResetScore();
    IObservable<int> OnChangeScoreAsObservable();
  }
}
