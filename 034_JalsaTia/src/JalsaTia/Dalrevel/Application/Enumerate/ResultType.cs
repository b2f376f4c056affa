/*
 * Classifies an answer's outcome; None is the zero, default value.
 */
namespace JalsaTia.Dalrevel.Application.Enumerate
{
    public enum ResultType
    {
        None,
        Correct,
        Incorrect,
        TooEarly,
        TooLate,
    }
}
