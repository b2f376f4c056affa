/*
 * Generic entity holding one flag for whether a tutorial was watched; it is false until set.
 */
using CAFU.Generics.Data.Entity;
using UnityEngine;

namespace JalsaTia.Soltadex.Data.Entity
{
    public class TutorialEntity : IGenericEntity
    {
        public bool IsWatched;
    }
}
