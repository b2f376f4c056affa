/*
 * Carries one float distance in a public, writable field that the constructor assigns.
 */
using CAFU.Core.Data.Entity;

namespace JalsaTia.Torvivan.Data.Entity
{
    /// <summary>
    /// 靴を飛ばした距離エンティティ
    /// </summary>
	public class FlyDistanceEntity : IFlyDistanceEntity
    {
        public float Distance;

        public FlyDistanceEntity(float value)
        {
            Distance = value;
        }
    }
}
