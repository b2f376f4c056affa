/*
 * A TutorialImage subtype that adds nothing beyond its own type.
 */
namespace Assemblies.Pavilion05.VoiceRecord
{
	public class TutorialImageMicrophone : TutorialImage
	{
		public TutorialImageMicrophone()
		{
		}
	}
}
