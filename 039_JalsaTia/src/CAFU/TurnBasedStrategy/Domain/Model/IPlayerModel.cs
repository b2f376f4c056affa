/*
 * Declares a model carrying an integer player Id that can be read and set.
 */
#region Namespace
using CAFU.Core.Domain.Model;
#endregion

namespace CAFU.TurnBasedStrategy.Domain.Model
{
    public interface IPlayerModel : IModel
    {
        int Id { get; set; }
    }
}
