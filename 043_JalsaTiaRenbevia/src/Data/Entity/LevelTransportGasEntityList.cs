/*
 * Asset list of serializable pairs, each mapping an integer key to a TransportGasEntity
 * configuration asset.
 */
using CAFU.Generics.Data.Entity;

namespace JalsaTia.Renbevia.Data.Entity
{
	[System.Serializable]
	public class LevelTransportGasEntityList : ScriptableObjectGenericEntityList<LevelTransportGasEntityPair>
	{
	}

	[System.Serializable]
	public class LevelTransportGasEntityPair : GenericPairEntity<int, TransportGasEntity>
	{
	}
}
