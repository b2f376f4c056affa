/*
 * Scriptable-object list that holds DosageAudioEntity records for lookup by dosage pair.
 */
using CAFU.Generics.Data.Entity;

namespace JalsaTia.SolraRio.Data.Entity
{
    public class DosageAudioEntityList : ScriptableObjectGenericEntityList<DosageAudioEntity>
    {
    }
}
