/*
 * The integer key that ModelMapUseCase uses to index its models.
 */
namespace CAFU.Flow.Utility
{
    public interface IPrimaryId
    {
        int PrimaryId { get; }
    }
}
