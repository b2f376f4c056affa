/*
 * ScriptableObject entity holding two inspector-set sprites for a grid image, one for the enabled
 * state and one for the disabled state.
 */
using CAFU.Core.Data.Entity;
using UnityEngine;
using CAFU.Generics.Data.Entity;

namespace JalsaTia.Obdara.Data.Entity.ScriptableObject
{
    public class GridImageEntity : ScriptableObjectGenericEntity, IGridImageEntity
    {
        [SerializeField]
        private Sprite enabledSprite = default;
        [SerializeField]
        private Sprite disabledSprite = default;

        public Sprite EnabledSprite => enabledSprite;
        public Sprite DisabledSprite => disabledSprite;
    }
}
