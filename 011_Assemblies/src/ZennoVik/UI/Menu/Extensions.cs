/*
 * Finds the Item component on this object or its nearest ancestor.
 */
using ZennoVik.Assemblies;

namespace ZennoVik.UI.Menu
{
	public static class Extensions
	{
		public static Item GetItem(this Base self) => self.gameObject.GetComponentInParent<Item>();
	}
}
