/*
 * Immutable snapshot of both tutorial flags. TutorialRepository builds it from fresh data store
 * reads and TutorialTranslator copies it into a TutorialModel.
 */
using CAFU.Core.Data.Entity;

namespace JalsaTia.PribeTia.Data.Entity
{
	public class TutorialEntity : ITutorialEntity
	{
		public TutorialEntity(bool watchedUdonTutorial, bool watchedNegiTutorial)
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
