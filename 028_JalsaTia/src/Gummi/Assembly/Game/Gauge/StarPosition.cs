/*
 * Three horizontal positions for a star: left, center, right.
 */
namespace JalsaTia.Gummi.Assembly.Game.Gauge
{
	public enum StarPosition
	{
		Left,

		Center,

		Right
	}
}
