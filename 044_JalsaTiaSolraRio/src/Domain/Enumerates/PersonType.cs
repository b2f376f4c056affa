/*
 * Parent or child role of a person; Parent is zero.
 */
namespace JalsaTia.SolraRio.Domain.Enumerates
{
	public enum PersonType
	{
		Parent,
		Child
	}
}
