/*
 * Generic entity for one pavilion, giving its ProjectName and a small and a large IImageEntity.
 */
using CAFU.Core.Data.Entity;
using CAFU.Generics.Data.Entity;
using JalsaTia.Common.Projects.Application.Enumerates;
using JalsaTia.Top.Application.Enumerate;

namespace JalsaTia.Top.Data.Entity
{
    public interface IPavilionEntity : IGenericEntity
    {
        ProjectName ProjectName { get; }
        IImageEntity SmallImageEntity { get; }
        IImageEntity LargeImageEntity { get; }
    }
}
