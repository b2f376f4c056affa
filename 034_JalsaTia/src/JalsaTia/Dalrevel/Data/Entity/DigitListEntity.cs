/*
 * ScriptableObject asset holding the digit pairs that DigitUseCase searches.
 */
using CAFU.Generics.Data.Entity;

namespace JalsaTia.Dalrevel.Data.Entity
{
    public class DigitListEntity : ScriptableObjectGenericPairEntityList<DigitPairEntity> { }
}
