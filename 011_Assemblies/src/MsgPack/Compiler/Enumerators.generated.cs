namespace MsgPack.Compiler
{
    /// <summary>
    ///		Specifies type variable is local/arg.
    /// </summary>
    public enum VariableType
    {
        /// <summary>
        ///		Local.
        /// </summary>
        Local, // = 0

        /// <summary>
        ///		Argument.
        /// </summary>
        Arg, // = 1
    }
}
