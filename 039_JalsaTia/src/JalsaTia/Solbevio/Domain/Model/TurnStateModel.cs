/*
 * Wraps the current turn state in a public field.
 */
using CAFU.Core.Domain.Model;
using JalsaTia.Solbevio.Application.Enumerates;

namespace JalsaTia.Solbevio.Domain.Model
{
    public class TurnStateModel : IModel
    {
        public TurnState State;
    }
}
