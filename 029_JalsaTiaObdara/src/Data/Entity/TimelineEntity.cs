/*
 * Groups concrete timeline entity classes, each closing the generic CAFU TimelineEntity over one
 * TimelineName type so that it becomes a plain, non-generic [Serializable] class. The static outer
 * class holds no state or members of its own. It only namespaces the nested types, which are
 * referred to as TimelineEntity.Title, TimelineEntity.Menu and so on. None of the nested classes
 * adds members, so all behaviour comes from the generic base.
 */
using System;
using CAFU.Timeline.Data.Entity;
using JalsaTia.Obdara.Application.Enumerate;

namespace JalsaTia.Obdara.Data.Entity
{
	public static class TimelineEntity
	{
		[Serializable]
		public class Title : TimelineEntity<TimelineName.Title>
		{
		}

		[Serializable]
		public class TitleParent : TimelineEntity<TimelineName.TitleParent>
		{
		}
		
		[Serializable]
		public class Reception : TimelineEntity<TimelineName.Reception>
		{
		}

		[Serializable]
		public class Menu : TimelineEntity<TimelineName.Menu>
		{
		}
		
		/// <summary>
		/// Bento entries come in Cook and Stack pairs, each bound to its own TimelineName type, so
		/// a cook timeline can't be passed where a stack timeline is expected.
		/// </summary>
		[Serializable]
		public class CookNoriBento : TimelineEntity<TimelineName.CookNoriBento>
		{
		}
		
		[Serializable]
		public class StackNoriBento : TimelineEntity<TimelineName.StackNoriBento>
		{
		}
		
		[Serializable]
		public class CookFriedChickenBento : TimelineEntity<TimelineName.CookFriedChickenBento>
		{
		}
		
		[Serializable]
		public class StackFriedChickenBento : TimelineEntity<TimelineName.StackFriedChickenBento>
		{
		}
		
		[Serializable]
		public class CookChickenTatsutaBento : TimelineEntity<TimelineName.CookChickenTatsutaBento>
		{
		}
		
		[Serializable]
		public class StackChickenTatsutaBento : TimelineEntity<TimelineName.StackChickenTatsutaBento>
		{
		}
		
		[Serializable]
		public class CookStirFryVegetableBento : TimelineEntity<TimelineName.CookStirFryVegetableBento>
		{
		}
		
		[Serializable]
		public class StackStirFryVegetableBento : TimelineEntity<TimelineName.StackStirFryVegetableBento>
		{
		}
		
		[Serializable]
		public class CookPorkCutletBento : TimelineEntity<TimelineName.CookPorkCutletBento>
		{
		}
		
		[Serializable]
		public class StackPorkCutletBento : TimelineEntity<TimelineName.StackPorkCutletBento>
		{
		}
				
		/// <summary>
		/// The special bento has a Stack entry but no Cook entry.
		/// </summary>
		[Serializable]
		public class StackSpecialBento : TimelineEntity<TimelineName.StackSpecialBento>
		{
		}

		[Serializable]
		public class Finish : TimelineEntity<TimelineName.Finish>
		{
		}

		[Serializable]
		public class CharacterSelect : TimelineEntity<TimelineName.CharacterSelect>
		{
		}

		[Serializable]
		public class Photography : TimelineEntity<TimelineName.Photography>
		{
		}

		[Serializable]
		public class PhotographyDialog : TimelineEntity<TimelineName.PhotographyDialog>
		{
		}
	}
}
