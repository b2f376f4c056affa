/*
 * Holds the current play mode; its setter lets callers switch between normal and practice.
 */
using CAFU.Core.Domain.Model;
using JalsaTia.SolnoNex.Domain.Model;
using JalsaTia.SolnoNex.Domain.Enumerates;

namespace JalsaTia.SolnoNex.Domain.Model
{
    public interface IPlayModeModel : IModel
    {
		PlayMode PlayMode { get; set; }
    }
}
