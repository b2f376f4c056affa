/*
 * Lists three pointer placements; TopCenter, as the zero value, is the default.
 */
namespace JalsaTia.SolnoNex.Presentation.View.PourLorvora
{
	public enum PointerPosition
	{
		TopCenter,
		TopLeft,
		BottomRight,
	}
}
