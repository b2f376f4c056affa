/*
 * Star ratings take values 1 through 5, and NewRecord is 6, above them.
 */
namespace JalsaTia.PribeTia.Application.Enumerate
{
    /// <summary>
    /// 評価タイプ
    /// </summary>
    public enum EvaluationType
    {
        Star1 = 1,
        Star2 = 2,
        Star3 = 3,
        Star4 = 4,
        Star5 = 5,
        NewRecord = 6
    }
}
