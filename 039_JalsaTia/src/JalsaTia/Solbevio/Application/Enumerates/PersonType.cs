/*
 * Lists PersonType values with explicit integers from 0 to 3.
 */
#region Namespace
#endregion

namespace JalsaTia.Solbevio.Application.Enumerates
{
    public enum PersonType
    {
        Father = 0,
        Mother = 1,
        GrandFather = 2,
        GrandMother = 3,
    }
}
