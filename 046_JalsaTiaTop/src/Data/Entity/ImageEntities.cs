/*
 * Layers image entities on a shared Name: a locator adds a Uri, a substance adds a loaded
 * Texture2D, and a stored entity extends the locator with raw bytes.
 */
using System;
using CAFU.Core.Data.Entity;
using CAFU.Generics.Data.Entity;
using UnityEngine;

namespace JalsaTia.Top.Data.Entity
{
    public interface IImageEntity : IEntity
    {
        string Name { get; }
    }

    public interface IImageLocatorEntity : IImageEntity
    {
        Uri ImageURI { get; }
    }

    public interface IImageSubstanceEntity : IImageEntity
    {
        Texture2D Image { get; }
    }

    public interface IImageDataStoredEntity : IImageLocatorEntity
    {
        byte[] Data { get; } 
    }
}
