/*
 * Scriptable-object list of pairs, each mapping an integer key to a card entity. That entity holds
 * a single inspector-set sprite, which is exposed read-only through Image.
 */
using UnityEngine;
using CAFU.Generics.Data.Entity;


namespace JalsaTia.Life.Data.Entity
{
    public class LalapiCardEntityList : ScriptableObjectGenericPairEntityList<LalapiCardPairEntity>
    {

    }

    [System.Serializable]
    public class LalapiCardPairEntity : GenericPairEntity<int, LalapiCardEntity>
    {

    }

    [System.Serializable]
    public class LalapiCardEntity : GenericEntity
    {
        [SerializeField] Sprite image;

        public Sprite Image
        {
            get
            {
                return image;
            }
        }
    }
}
