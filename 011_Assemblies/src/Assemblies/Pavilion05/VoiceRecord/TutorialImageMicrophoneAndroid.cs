/*
 * A TutorialImage subtype that TutorialParent creates when isMicrophoneTutorial is set.
 */
namespace Assemblies.Pavilion05.VoiceRecord
{
	public class TutorialImageMicrophoneAndroid : TutorialImage
	{
		public TutorialImageMicrophoneAndroid()
		{
		}
	}
}
