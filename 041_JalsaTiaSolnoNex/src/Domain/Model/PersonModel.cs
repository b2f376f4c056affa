/*
 * Describes one person with an order prefab, three icon sprites and a cloth color, each fetched
 * through a delegate on every read rather than stored. Static members fix the number of people and
 * their screen positions.
 */
using System;
using System.Collections.Generic;
using JalsaTia.SolnoNex.Domain.Enumerates;
using UnityEngine;

namespace JalsaTia.SolnoNex.Domain.Model
{
    public class PersonModel : IPersonModel
    {
        /// <summary>
        /// Matches the three entries of POSITION_MAP and the three persons used in the other
        /// models.
        /// </summary>
        public const int PERSON_COUNT = 3;

        /// <summary>
        /// All three share y = -120 and are spaced 750 apart on x (-750, 0, 750), so they form one
        /// row ordered Father, Mother, Brother from left to right.
        /// </summary>
        public static readonly Dictionary<PersonType, Vector2Int> POSITION_MAP = new Dictionary<PersonType, Vector2Int>
        {
            {PersonType.Father, new Vector2Int(-750, -120)},
            {PersonType.Mother, new Vector2Int(0, -120)},
            {PersonType.Brother, new Vector2Int(750, -120)}
        };

        readonly Func<GameObject> getOrderPrefab;
        readonly Func<Sprite> getNormalIconImage;
        readonly Func<Sprite> getAimIconImage;
        readonly Func<Sprite> getBowlIconImage;
        readonly Func<Color> getClothColor;

        /// <summary>
        /// Delegates are stored unchecked; a null one throws only when its property is read.
        /// </summary>
        public PersonModel(PersonType personType, Func<GameObject> getOrderPrefab, Func<Sprite> getNormalIconImage, Func<Sprite> getAimIconImage, Func<Sprite> getBowlIconImage,
            Func<Color> getClothColor)
        {
            PersonType = personType;
            this.getOrderPrefab = getOrderPrefab;
            this.getNormalIconImage = getNormalIconImage;
            this.getAimIconImage = getAimIconImage;
            this.getBowlIconImage = getBowlIconImage;
            this.getClothColor = getClothColor;
        }

        public PersonType PersonType { get; }
        public GameObject OrderPrefab => getOrderPrefab.Invoke();
        public Sprite NormalIconImage => getNormalIconImage.Invoke();
        public Sprite AimIconImage => getAimIconImage.Invoke();
        public Sprite BowlIconImage => getBowlIconImage.Invoke();
        public Color ClothColor => getClothColor.Invoke();
    }
}
