/*
 * Side passed to IDragApplyBaseMakeUseCase.InsideEyes and OutsideEyes; Right is zero.
 */
namespace JalsaTia.Belterel.Application.Enumerate
{
    /// <summary>
    /// 左右の方向の種類、OnEndDragの処理が呼ばれた時のオブジェクトの位置
    /// </summary>
    public enum DirectionType
    {
        Right,
        Left
    }
}
