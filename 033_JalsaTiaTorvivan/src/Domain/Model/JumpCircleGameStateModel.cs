/*
 * Holds the jump-circle game state as a UniRx ReactiveProperty that starts at Tutorial, so
 * JumpCircleGameStateUseCase can both set it and expose change streams.
 */
using CAFU.Core.Domain.Model;
using JalsaTia.Torvivan.Domain.Enumerates.JumpCircle;
using UniRx;

namespace JalsaTia.Torvivan.Domain.Model
{
    public class JumpCircleGameStateModel : IJumpCircleGameStateModel
    {
        public JumpCircleGameStateModel()
        {
            this.GameStateType = new ReactiveProperty<GameStateType>(Enumerates.JumpCircle.GameStateType.Tutorial);
        }

        public ReactiveProperty<GameStateType> GameStateType { get; set; }
    }
}
