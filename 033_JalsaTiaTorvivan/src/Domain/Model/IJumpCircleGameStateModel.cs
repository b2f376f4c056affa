/*
 * Model contract that holds the JumpCircle game phase as a ReactiveProperty, so subscribers see
 * each phase change.
 */
using CAFU.Core.Domain.Model;
using JalsaTia.Torvivan.Domain.Enumerates.JumpCircle;
using UniRx;

namespace JalsaTia.Torvivan.Domain.Model
{
    public interface IJumpCircleGameStateModel : IModel
    {
        ReactiveProperty<GameStateType> GameStateType { get; set; }
    }
}
