/*
 * Immutable card model pairing an integer index with its sprite, both fixed at construction.
 */
using System;
using UnityEngine;
using CAFU.Core.Domain.Model;


namespace JalsaTia.Life.Domain.Model
{
    public class LalapiCardModel : ILalapiCardModel
    {
        public int Index { get; }
        public Sprite Image { get; }

        public LalapiCardModel(int index, Sprite image)
        {
            this.Index = index;
            this.Image = image;
        }
    }
}
