/*
 * Empty abstract root that the Pavilion02 model classes derive from.
 */
namespace Models.Pavilion02
{
	public abstract class Base {
		protected Base ()
		{
		}
	}
}
