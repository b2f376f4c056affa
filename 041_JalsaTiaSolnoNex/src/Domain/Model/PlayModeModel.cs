/*
 * Holds the current play mode in a settable property; the nested Factory creates instances through
 * the framework's default model factory.
 */
using JalsaTia.SolnoNex.Domain.Enumerates;

namespace JalsaTia.SolnoNex.Domain.Model
{
    public class PlayModeModel : IPlayModeModel
    {
        public class Factory : CAFU.Core.Domain.Model.DefaultModelFactory<PlayModeModel>
        {
        }

        public PlayMode PlayMode { get; set; }
    }
}
