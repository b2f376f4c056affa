namespace AccessorUtility
{
    /// <summary>
    /// Marks a MonoBehaviour whose RectTransform is reached through this.RectTransform().
    /// </summary>
    public interface IRectTransformAccessor { }
}
