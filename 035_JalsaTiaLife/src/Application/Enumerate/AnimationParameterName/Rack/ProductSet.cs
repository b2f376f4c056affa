namespace JalsaTia.Life.Application.Enumerate.AnimationParameterName.Rack
{
    /// <summary>
    /// Animator parameter names for a set of products on the rack.
    /// </summary>
    public enum ProductSet
    {
        Jump,
        Stop
    }
}
