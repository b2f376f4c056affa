/*
 * Nests one serializable entity class per timeline. Each closes the library's generic timeline
 * entity over a TimelineName type, matching the Timeline data stores.
 */
using CAFU.Timeline.Data.Entity;
using JalsaTia.PribeTia.Application.Enumerate;

namespace JalsaTia.PribeTia.Data.Entity
{
	public class TimelineEntity
	{
		/// <summary>タイトル</summary>
		[System.Serializable]
		public class Title : TimelineEntity<TimelineName.Title>
		{
		}
		/// <summary>ネギカットチュートリアル</summary>
		[System.Serializable]
		public class CutNegiTutorial : TimelineEntity<TimelineName.CutNegiTutorial>
		{
		}
		/// <summary>ユドンチュートリアル</summary>
		[System.Serializable]
		public class UdonTutorial : TimelineEntity<TimelineName.UdonTutorial>
		{
		}
	}
}
