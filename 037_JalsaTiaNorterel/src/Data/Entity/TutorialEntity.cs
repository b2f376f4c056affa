/*
 * Generic entity carrying a single IsWatched flag and no other state.
 */
namespace JalsaTia.Norterel.Data.Entity
{
	using CAFU.Core.Data.Entity;
	using CAFU.Generics.Data.Entity;
	using Application;

	public class TutorialEntity : IGenericEntity
	{
		public bool IsWatched;
	}
}
