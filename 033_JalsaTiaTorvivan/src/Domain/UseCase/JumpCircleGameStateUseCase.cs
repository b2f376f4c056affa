/*
 * Drives the jump-circle game state held in the model's ReactiveProperty. Ready, Play and Result
 * set the state, IsPlaying checks it, and three filtered observables let subscribers react when a
 * given state is entered. The model starts at Tutorial, and nothing here sets Tutorial again. No
 * transition order is enforced, so any of the three states may follow any other.
 */
using System;
using CAFU.Core.Domain.Model;
using CAFU.Core.Domain.UseCase;
using JalsaTia.Torvivan.Domain.Enumerates.JumpCircle;
using JalsaTia.Torvivan.Domain.Model;
using UniRx;

namespace JalsaTia.Torvivan.Domain.UseCase
{
    public class JumpCircleGameStateUseCase : IUseCase
    {
        JumpCircleGameStateModel JumpCircleGameStateModel
        {
            get;
            set;
        }

        void ChangeGameState(GameStateType gameStateType)
        {
            // A UniRx ReactiveProperty only notifies when the value actually changes, so calling
            // Play twice in a row emits once.
            this.JumpCircleGameStateModel.GameStateType.Value = gameStateType;
        }

        public void Ready()
        {
            ChangeGameState(GameStateType.Ready);
        }

        public void Play()
        {
            ChangeGameState(GameStateType.Play);
        }

        public void Result()
        {
            ChangeGameState(GameStateType.Result);
        }

        public bool IsPlaying()
        {
            return this.JumpCircleGameStateModel.GameStateType.Value == GameStateType.Play;
        }

        public IObservable<GameStateType> OnChangeGameStateReadyObservable()
        {
            // A ReactiveProperty pushes its current value to each new subscriber, so subscribing
            // while the state is already Ready fires at once; the filter drops every other state,
            // so subscribing at Tutorial fires nothing until Ready is set.
            return this.JumpCircleGameStateModel.GameStateType.AsObservable().Where((gameStateType) => gameStateType == GameStateType.Ready);
        }

        public IObservable<GameStateType> OnChangeGameStatePlayObservable()
        {
            return this.JumpCircleGameStateModel.GameStateType.AsObservable().Where((gameStateType) => gameStateType == GameStateType.Play);
        }

        public IObservable<GameStateType> OnChangeGameStateResultObservable()
        {
            return this.JumpCircleGameStateModel.GameStateType.AsObservable().Where((gameStateType) => gameStateType == GameStateType.Result);
        }

        public class Factory : DefaultUseCaseFactory<JumpCircleGameStateUseCase>
        {
            protected override void Initialize(JumpCircleGameStateUseCase instance)
            {
                base.Initialize(instance);
                instance.JumpCircleGameStateModel = new DefaultModelFactory<JumpCircleGameStateModel>().Create();
            }
        }
    }
}
