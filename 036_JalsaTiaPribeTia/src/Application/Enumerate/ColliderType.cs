/*
 * Lists eight collider kinds, valued 0 to 7 in declaration order.
 */
namespace JalsaTia.PribeTia.Application.Enumerate
{
    /// <summary>
    /// 当たり判定タイプ
    /// </summary>
    public enum ColliderType
    {
        Normal,
        Large,
        Kamaage,
        Kakiage,
        KashiwaTen,
        Shrimp,
        RiceBall,
        Tempura
    }
}
