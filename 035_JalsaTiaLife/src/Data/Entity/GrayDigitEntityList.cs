/*
 * Scriptable-object list of pairs, each mapping an integer key to a sprite.
 */
using UnityEngine;
using CAFU.Generics.Data.Entity;


namespace JalsaTia.Life.Data.Entity
{
    public class GrayDigitList : ScriptableObjectGenericPairEntityList<GrayDigit>
    {

    }

    [System.Serializable]
    public class GrayDigit : GenericPairEntity<int, Sprite>
    {

    }
}
