namespace AccessorUtility
{
    /// <summary>
    /// Marks a MonoBehaviour whose CircleCollider2D is reached through this.CircleCollider2D().
    /// </summary>
    public interface ICircleCollider2DAccessor { }
}
