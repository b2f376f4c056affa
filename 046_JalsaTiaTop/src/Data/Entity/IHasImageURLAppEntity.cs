/*
 * Combines an app entity with an image data stored entity, adding no members.
 */
namespace JalsaTia.Top.Data.Entity
{
    public interface IHasImageURLAppEntity : IAppEntity, IImageDataStoredEntity { }
}
