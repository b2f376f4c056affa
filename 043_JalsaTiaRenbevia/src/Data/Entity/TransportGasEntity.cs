/*
 * Layout counts for a transport gas configuration: a top house count, a bottom house count and a
 * first-view house count. Range limits each to 0 to 14 in the inspector only.
 * LevelTransportGasEntityPair maps integer keys to these assets.
 */
using CAFU.Generics.Data.Entity;
using UnityEngine;

namespace JalsaTia.Renbevia.Data.Entity
{
    public class TransportGasEntity : ScriptableObjectGenericEntity,ITransportGasEntity
    {
        [SerializeField,Range(0,14)]
        private int countHouseTop;
        public int CountHouseTop => countHouseTop;

        [SerializeField,Range(0,14)]
        private int countHouseBottom;
        public int CountHouseBottom => countHouseBottom;

        [SerializeField,Range(0,14)]
        private int firstViewHouseCount;
        public int FirstViewHouseCount => firstViewHouseCount;
    }
}
