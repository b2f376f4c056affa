/*
 * Model of one image: Name and ImageURI mirror IImageLocatorEntity, and SpriteObservable yields
 * the Sprite through an ExtraUniRx cached observable.
 */
using CAFU.Core.Domain.Model;
using JalsaTia.Top.Application.Enumerate;
using UnityEngine;
using ExtraUniRx;
using System;

namespace Domain.Model
{
    public interface IImageModel : IModel
    {
        string Name { get; }
        Uri ImageURI { get; }
        ICachedObservable<Sprite> SpriteObservable { get; }
    }
}
