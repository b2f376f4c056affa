/*
 * Object pool container whose pool key is the name of its BacteriaType, derived the same way as
 * BacteriaSpawner's flow key.
 */
using JalsaTia.Soltadex.Application.Enumerates;
using CAFU.Spawner.Presentation.View;

namespace JalsaTia.Soltadex.Presentation.View.BloodVessel
{
    public class BacteriaObjectPoolContainer : DefaultObjectPoolContainer
    {
        public BacteriaType BacteriaType;
        public override string ObjectPoolKey { get { return this.BacteriaType.ToString(); } }
    }
}
