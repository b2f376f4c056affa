/*
 * A marker interface for data entities; it declares no members.
 */
namespace CAFU.Core.Data.Entity
{
    public interface IEntity
    {
    }
}
