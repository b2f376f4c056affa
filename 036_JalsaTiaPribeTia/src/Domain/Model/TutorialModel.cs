/*
 * Immutable domain copy of the two tutorial-watched flags, produced by TutorialTranslator.
 */
using CAFU.Core.Domain.Model;

namespace JalsaTia.PribeTia.Domain.Model
{
	public class TutorialModel : ITutorialModel
	{
		public TutorialModel(bool watchedUdonTutorial, bool watchedNegiTutorial)
		{
			WatchedUdonTutorial = watchedUdonTutorial;
			WatchedNegiTutorial = watchedNegiTutorial;
		}
		/// <summary>
		/// ユドンチュートリアルを見ているかどうか
		/// </summary>
		public bool WatchedUdonTutorial { get; }
		/// <summary>
		/// ネギチュートリアルを見ているかどうか
		/// </summary>
		public bool WatchedNegiTutorial { get; }
	}
}
