/*
 * Empty abstract root that the Pavilion05 model classes derive from.
 */
namespace Models.Pavilion05
{
	public abstract class Base {
		protected Base ()
		{
		}
	}
}
