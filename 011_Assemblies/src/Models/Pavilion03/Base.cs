/*
 * Empty abstract root that the Pavilion03 model classes derive from.
 */
namespace Models.Pavilion03
{
	public abstract class Base {
		protected Base ()
		{
		}
	}
}
