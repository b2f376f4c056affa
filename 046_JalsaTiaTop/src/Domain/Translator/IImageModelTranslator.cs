/*
 * Builds an image model from a name, its URI and a cached observable of its sprite, so the sprite
 * may arrive later.
 */
using CAFU.Core.Domain.Translator;
using System;
using Domain.Model;
using ExtraUniRx;
using UnityEngine;

namespace JalsaTia.Top.Domain.Translator
{
    public interface IImageModelTranslator : ITranslator
    {
        IImageModel Translate(string name, Uri imageURI, ICachedObservable<Sprite> spriteObservable);
    }
}
