/*
 * Returns the ImageURI of an image entity that also implements IImageLocatorEntity, and null for
 * any other entity or for null.
 */
using System;
using JalsaTia.Top.Data.Entity;

namespace JalsaTia.Top.Data.Entity
{
    public static class ImageEntityExtensions
    {
        public static Uri GetImageURI(this IImageEntity entity) =>
            (entity as IImageLocatorEntity)?.ImageURI;
    }
}
