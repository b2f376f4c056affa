namespace JalsaTia.Life.Application.Enumerate.AnimationParameterName.Rack
{
    /// <summary>
    /// Animationで使われる、Booleanのパラメータを定義します。
    /// </summary>
    public enum Subject
    {
        /// <summary>
        /// Boolean animator parameters; names must match the animator.
        /// </summary>
        Clear,
        Show
    }
}
