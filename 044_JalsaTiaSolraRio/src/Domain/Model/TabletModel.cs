/*
 * Domain model for a tablet: a fixed TabletType plus a delegate that supplies its sprite.
 */
using CAFU.Core.Domain.Model;
using JalsaTia.SolraRio.Domain.Enumerates;
using System;
using UnityEngine;

namespace JalsaTia.SolraRio.Domain.Model
{
    public class TabletModel : ITabletModel
    {
        public TabletType TabletType { get; }

        /// <summary>
        /// The delegate runs again on every read, with no caching; a null delegate throws only when
        /// this property is read.
        /// </summary>
        public Sprite TabletImage => this.getTabletImage();

        private readonly Func<Sprite> getTabletImage;

        public TabletModel(TabletType tabletType, Func<Sprite> getTabletImage)
        {
            this.TabletType = tabletType;
            this.getTabletImage = getTabletImage;
        }
    }
}
