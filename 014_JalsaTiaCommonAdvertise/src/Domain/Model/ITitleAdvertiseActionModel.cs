/*
 * A marker over IAdvertiseActionModel under its own name; it adds no members.
 */
namespace JalsaTia.Common.Advertise.Domain.Model
{
    public interface ITitleAdvertiseActionModel : IAdvertiseActionModel
    {
    }
}
