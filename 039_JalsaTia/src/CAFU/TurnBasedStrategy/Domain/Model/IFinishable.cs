/*
 * Marks a type as carrying a finished flag that can be both read and set.
 */
namespace CAFU.TurnBasedStrategy.Domain.Model
{
    public interface IFinishable
    {
        bool IsFinished { get; set; }
    }
}
