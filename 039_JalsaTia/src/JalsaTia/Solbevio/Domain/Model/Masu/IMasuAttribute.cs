namespace JalsaTia.Solbevio.Domain.Model.Masu
{
    /// <summary>
    /// What a square carries besides its type: rest, money, items, forced stops and the like.
    /// </summary>
    public interface IMasuAttribute
    {
    }
}
