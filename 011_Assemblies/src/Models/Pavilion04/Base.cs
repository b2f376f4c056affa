/*
 * Empty abstract root that the Pavilion04 model classes derive from.
 */
namespace Models.Pavilion04
{
	public abstract class Base {
		protected Base ()
		{
		}
	}
}
