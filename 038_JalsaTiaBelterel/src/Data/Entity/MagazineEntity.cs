/*
 * Bundles the look of one magazine: a background texture, an icon sprite and a frame color, all
 * set in the inspector and read-only at runtime. Color is a struct, so FrameColor returns a copy.
 */
using System;
using CAFU.Generics.Data.Entity;
using UnityEngine;

namespace JalsaTia.Belterel.Data.Entity
{
    [Serializable]
    public class MagazineEntity : IMagazineEntity
    {
        [SerializeField]
        private Texture2D backgroundImage;
        [SerializeField]
        private Sprite iconImage;
        [SerializeField]
        private Color frameColor;

        public Texture2D BackgroundImage { get { return backgroundImage; } }
        public Sprite IconImage { get { return iconImage; } }
        public Color FrameColor { get { return frameColor; } }
    }
}
