/*
 * Mode values equal the dimension count; the default zero names neither.
 */
using CAFU.Core;
using UniRx;

namespace ZennoVik.Assemblies
{
    public enum DimensionMode
    {
        Unity2D = 2,
        Unity3D = 3,
    }
}
