namespace ZennoVik
{
    // The framework's own error.
    public class ZennoVikException : System.Exception
    {
        public ZennoVikException(string message) : base(message) { }
    }
}
