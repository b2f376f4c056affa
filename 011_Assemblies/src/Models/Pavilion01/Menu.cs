/*
 * Holds the cake selection menu data: a lazily created shared Menu, the screen positions and image
 * name of each offered cake, and the list of cake types counted as implemented. The item map and
 * the implemented list are static and independent of each other.
 */
using System.Collections.Generic;
using ZennoVik;
using UnityEngine;
using Models.Pavilion01.Enumerates;

namespace Models.Pavilion01
{
    public class Menu : Base
    {
        private static Menu _instance;
        /// <summary>
        /// Creates the Menu on the first read and returns that same object afterwards.
        /// </summary>
        public static Menu instance {
            get {
                if (_instance == null)
                {
                    _instance = new Menu();
                }
                
                return _instance;
            }
        }

        public class Item
        {
            public Item (CakeType type, Vector2 positionItem, Vector2 positionSelected)
            {
                this.type = type;
                this.positionItem = positionItem;
                this.positionSelected = positionSelected;
            }

            public CakeType type { get; set; }
            public Vector2 positionItem { get; set; }
            public Vector2 positionSelected { get; set; }
            /// <summary>
            /// Special always uses "menu_selected_cake07"; other types fill the placeholder with
            /// their name minus "Cake", e.g. Cake09 gives "menu_selected_cake09".
            /// </summary>
            public string imageNameItem {
                get
                {
                    return type == CakeType.Special
                        ? "menu_selected_cake07"
                        : "menu_selected_cake{0}".Sprintf(type.ToString().Replace("Cake", string.Empty));
                }
            }
        }

        /// <summary>
        /// Five cakes are offered; the selected position moves 50 up and 50 further from the
        /// centre, e.g. (-600, 162) becomes (-650, 212), and Cake10 only moves up.
        /// </summary>
        public static Dictionary<CakeType, Item> itemMap = new Dictionary<CakeType, Item>
        {
            { CakeType.Cake09,   new Item(CakeType.Cake09  , new Vector2(-600,  162), new Vector2(-650,  212))},
            { CakeType.Cake10,   new Item(CakeType.Cake10  , new Vector2(   0,  162), new Vector2(   0,  212))},
            { CakeType.Cake11,   new Item(CakeType.Cake11  , new Vector2( 600,  162), new Vector2( 650,  212))},
            { CakeType.Cake13,   new Item(CakeType.Cake13  , new Vector2(-300, -338), new Vector2(-350, -288))},
            { CakeType.Special,  new Item(CakeType.Special , new Vector2( 300, -338), new Vector2( 350, -288))},
        };

        /// <summary>
        /// Longer than itemMap, so a type can be listed here without any menu position.
        /// </summary>
        public static List<CakeType> implementedItemList = new List<CakeType>
        {
            CakeType.Special,
            CakeType.Cake08,
            CakeType.Cake09,
            CakeType.Cake10,
            CakeType.Cake11,
            CakeType.Cake11_2,
            CakeType.Cake12,
            CakeType.Cake13,
            CakeType.Cake14,
            CakeType.Cake15,
            CakeType.Cake16,
            CakeType.Cake17,
            CakeType.Cake18,
            CakeType.Cake19,
            CakeType.Cake20,
            CakeType.Cake21,
            CakeType.Cake22,
            CakeType.Cake23,
            CakeType.Cake24,
            CakeType.Cake25,
        };
    }
}
