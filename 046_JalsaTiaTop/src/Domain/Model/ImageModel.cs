/*
 * Mutable holder for an image's name, its source URI and an observable that supplies its sprite.
 */
using System;
using CAFU.Core.Domain.Model;
using ExtraUniRx;
using UnityEngine;

namespace Domain.Model
{
    public class ImageModel : IImageModel
    {
        public string Name { get; set; }
        public Uri ImageURI { get; set; }
        public ICachedObservable<Sprite> SpriteObservable { get; set; }
    }
}
