/*
 * Timeline names for the title scenes: Title has only Show, while TitleParent has Show and Hide.
 */
namespace JalsaTia.Velnedex.Domain.Enumerates.Common
{
	public static class TimelineName
	{
		public enum Title
		{
			Show
		}

		public enum TitleParent
		{
			Show, Hide
		}
	}
}
