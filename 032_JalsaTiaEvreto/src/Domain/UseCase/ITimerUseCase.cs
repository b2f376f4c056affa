/*
 * Singleton game timer: Start, Clear, Pause, Resume and Dispose controls, the current
 * GameStateType with its change stream, float streams for value changes, start and time-over, and
 * GetTimerValue for the current reading.
 */
using CAFU.Core.Domain.UseCase;
using JalsaTia.Evreto.Application.Enumerate;
using System;

namespace JalsaTia.Evreto.Domain.UseCase
{
  public interface ITimerUseCase : ISingletonUseCase
  {
    void Start();
    void Clear();
    void Pause();
    void Resume();
    void Dispose();
    GameStateType GameState();
    IObservable<GameStateType> OnChangeGameStateAsObservable();
    IObservable<float> OnChangeTimerAsObservable();
    IObservable<float> OnTimerStartAsObservable();
    IObservable<float> OnTimerOverAsObservable();
    float GetTimerValue();
  }
}
