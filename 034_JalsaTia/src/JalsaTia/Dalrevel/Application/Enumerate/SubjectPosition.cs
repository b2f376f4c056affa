/*
 * Members run left, center, right, so their integer values are 0 to 2.
 */
namespace JalsaTia.Dalrevel.Application.Enumerate
{
    /// <summary>
    /// どこにクシカツが表示されているかを判定する列挙型
    /// </summary>
    public enum SubjectPosition
    {
        Left,
        Center,
        Right,
    }
}
