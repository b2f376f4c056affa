/*
 * Picks a random sprite for a recyclable item from its ItemType, and can swap it for a "_selected"
 * variant. The creator must set type after Instantiate, as ItemParent does by copying its own
 * type. The prepare delegate then chooses a sheet and a numbered image, keeps the number in index,
 * and tags the object "Item". ChangeHilight reuses that index, so the highlighted image matches
 * the one shown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using Cafu.Coroutine;
using ZennoVik;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Behaviours;
using ZennoVik.Libraries;
using ZennoVik.Tweens;
using ZennoVik.Utilities;
using ItemType = Models.Pavilion05.Recycle.ItemType;
using Image = ZennoVik.Assemblies.Core.Image;

namespace Assemblies.Pavilion05.Recycle
{
    public class Item : Image, IAssemblySprite
    {
        public ItemType type = ItemType.Unknown;
        
        /// <summary>
        /// This stays -1 until the prepare delegate picks an image, and ChangeHilight builds its
        /// name from this value.
        /// </summary>
        private int index = -1;
        
        /// <summary>
        /// These are the image numbers allowed for each type, and one is picked at random. A list
        /// with one entry, like GLASS_LIST, always gives the same image.
        /// </summary>
        private static readonly List<int> CAN_LIST = new List<int>() { 13, 15, 16, 17 };
                                                               
        private static readonly List<int> PET_LIST = new List<int>() { 1, 2, 3, 4, 5, 6, 11, 12 };
                                                               
        private static readonly List<int> GLASS_LIST = new List<int>() { 7 };
                                                               
        public override void Prepare()
        {
            base.Prepare();
            
            onPrepareDelegateList.Add(delegate {

                // With no type there is nothing to choose, so the delegate returns false and
                // leaves the names unset.
                if (type == ItemType.Unknown) {
                    return false;
                }
                
                switch (type) 
                {
                case ItemType.Can:
                    spriteSheetName = "Pavilion05/Common/Can";
                    // The int upper bound of Random.Range is exclusive, so every list entry can be
                    // picked. "{0:D2}" pads to two digits, for example 7 becomes "07".
                    index = CAN_LIST[UnityEngine.Random.Range(0, CAN_LIST.Count)];
                    imageName = "{0:D2}".Sprintf(index);
                    break;
                case ItemType.PET:
                    spriteSheetName = "Pavilion05/Common/Can";
                    index = PET_LIST[UnityEngine.Random.Range(0, PET_LIST.Count)];
                    imageName = "{0:D2}".Sprintf(index);
                    break;
                case ItemType.Glass:
                    spriteSheetName = "Pavilion05/Common/Can";
                    index = GLASS_LIST[UnityEngine.Random.Range(0, GLASS_LIST.Count)];
                    imageName = "{0:D2}".Sprintf(index);
                    break;
                case ItemType.Other:
                    spriteSheetName = "Pavilion05/Recycle/Parts01";
                    // The upper bound 7 is exclusive, so this gives dust01 through dust06.
                    index = UnityEngine.Random.Range(1, 7);
                    imageName = "dust{0:D2}".Sprintf(index);
                    break;
                }
                
                tag = "Item";
                
                return true;
            });
        }
        
        public override IEnumerator Perform() {
            yield return StartCoroutine(base.Perform());
        }
        
        public void ChangeHilight() {
            
            switch (type) 
            {
            case ItemType.Other:
                imageName = "dust{0:D2}_selected".Sprintf(index);
                break;
            default:
                imageName = "{0:D2}_selected".Sprintf(index);
                break;
            }
            
            scale = Vector3.one * 0.8f;
        }
    }
}
