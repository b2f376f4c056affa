/*
 * Holds two sprites for one friend character, a normal and a smile image, both set in the
 * inspector and exposed read-only.
 */
using System;
using CAFU.Generics.Data.Entity;
using UnityEngine;

namespace JalsaTia.Belterel.Data.Entity
{
    [Serializable]
    public class FriendEntity : IFriendEntity
    {
        [SerializeField]
        private Sprite normalImage;
        [SerializeField]
        private Sprite smileImage;

        public Sprite NormalImage { get { return normalImage; } }
        public Sprite SmileImage { get { return smileImage; } }
    }
}
