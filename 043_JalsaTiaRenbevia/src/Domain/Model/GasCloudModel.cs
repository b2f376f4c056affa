/*
 * Wraps a gas cloud type with two sprite getters passed in at construction. Neither image is
 * stored, so every read of DirectionRightImage or DirectionLeftImage invokes its getter again and
 * returns whatever that getter yields at that moment.
 */
using System;
using JalsaTia.Renbevia.Application.Enumerates;
using UnityEngine;

#nullable enable

namespace JalsaTia.Renbevia.Domain.Model
{
    public class GasCloudModel : IGasCloudModel
    {
        private readonly Func<Sprite?> getDirectionRightImage;
        private readonly Func<Sprite?> getDirectionLeftImage;
        
        public GasCloudModel(GasCloudType gasCloudType, Func<Sprite?> getDirectionRightImage, Func<Sprite?> getDirectionLeftImage)
        {
            GasCloudType = gasCloudType;
            this.getDirectionRightImage = getDirectionRightImage;
            this.getDirectionLeftImage = getDirectionLeftImage;
        }
        
        public GasCloudType GasCloudType { get; }
        public Sprite? DirectionRightImage => getDirectionRightImage.Invoke();
        public Sprite? DirectionLeftImage => getDirectionLeftImage.Invoke();
    }
}
