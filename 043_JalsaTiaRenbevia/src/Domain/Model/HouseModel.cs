/*
 * Describes one house by its area index and HouseType, and supplies its hollow and correct sprites
 * through getters given to the constructor. The sprites are never cached, so each property read
 * calls its getter again and may return null.
 */
using System;
using JalsaTia.Renbevia.Application.Enumerates;
using UnityEngine;

#nullable enable

namespace JalsaTia.Renbevia.Domain.Model
{
    public class HouseModel : IHouseModel
    {
        private readonly Func<Sprite?> getHouseHollowImage;

        private readonly Func<Sprite?> getHouseCorrectImage;

        public HouseModel(int indexArea, HouseType houseType, Func<Sprite?> getHouseHollowImage, Func<Sprite?> getHouseCorrectImage)
        {
            IndexArea = indexArea;
            HouseType = houseType;
            this.getHouseHollowImage = getHouseHollowImage;
            this.getHouseCorrectImage = getHouseCorrectImage;
        }

        public int IndexArea { get; }

        public HouseType HouseType { get; }

        public Sprite? HouseHollowImage => getHouseHollowImage.Invoke();

        public Sprite? HouseCorrectImage => getHouseCorrectImage.Invoke();
    }
}
