namespace JalsaTia.Gummi.Assembly.Game.Gummi
{
    /// <summary>
    /// Marks a MonoBehaviour whose Gummi is reached through this.Gummi().
    /// </summary>
    public interface IGummiAccessor { }
}
