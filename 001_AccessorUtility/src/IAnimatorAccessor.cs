namespace AccessorUtility
{
    /// <summary>
    /// Marks a MonoBehaviour whose Animator is reached through this.Animator().
    /// </summary>
    public interface IAnimatorAccessor { }
}
