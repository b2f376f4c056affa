namespace JalsaTia.Life.Application.Enumerate.AnimationParameterName.Store
{
    /// <summary>
    /// Animator parameter names for a store corner button.
    /// </summary>
    public enum CornerButton
    {
        Stop
    }
}
