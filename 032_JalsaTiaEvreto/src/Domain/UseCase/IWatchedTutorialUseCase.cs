/*
 * Marks a tutorial watched and streams the bool watched flag's changes.
 */
using CAFU.Core.Domain.UseCase;
using System;

namespace JalsaTia.Evreto.Domain.UseCase
{
  public interface IWatchedTutorialUseCase : ISingletonUseCase
  {
    void Watched();
    IObservable<bool> OnChangeHasWatchedTutorialAsObservable();
  }
}
