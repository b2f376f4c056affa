/*
 * ScriptableObject asset holding a list of BacteriaEntity records; CreateAssetMenu adds it to the
 * editor's Create menu.
 */
using System;
using CAFU.Generics.Data.Entity;
using UnityEngine;

namespace JalsaTia.Soltadex.Data.Entity
{
    [Serializable]
    [CreateAssetMenu(fileName = "BacteriaEntityList", menuName = "JalsaTia/Soltadex/BacteriaEntityList")]
    public class BacteriaEntityList : ScriptableObjectGenericEntityList<BacteriaEntity>
    {
    }
}
