/*
 * Holds one Watched flag, which is false on a new instance.
 */
using CAFU.Generics.Data.Entity;

namespace JalsaTia.Solbevio.Data.Entity
{
    public class TutorialEntity : IGenericEntity
    {
        public bool Watched;
    }
}
