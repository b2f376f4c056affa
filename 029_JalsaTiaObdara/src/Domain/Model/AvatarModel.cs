/*
 * Immutable record of an avatar's type and the reception, menu and finish timeline names it uses,
 * filled once in the constructor and exposed through get-only properties.
 */
using CAFU.Core.Domain.Model;
using UnityEngine;
using JalsaTia.Obdara.Application.Enumerate;

namespace JalsaTia.Obdara.Domain.Model
{
	public class AvatarModel : IAvatarModel
	{
		public AvatarModel(
			AvatarType avatarType,
			TimelineName.Reception receptionTimelineName, 
			TimelineName.Menu menuTimelineName, 
			TimelineName.Finish finishTimelineName,
			TimelineName.Finish finishSpecialBentoTimelineName)
		{
			AvatarType                     = avatarType;
			ReceptionTimelineName          = receptionTimelineName;
			MenuTimelineName               = menuTimelineName;
			FinishTimelineName             = finishTimelineName;
			FinishSpecialBentoTimelineName = finishSpecialBentoTimelineName;
		}
		
		public AvatarType                 AvatarType                     { get; }
		public TimelineName.Reception     ReceptionTimelineName          { get; }
		public TimelineName.Menu          MenuTimelineName               { get; }
		/// <summary>
		/// Both finish timelines share the TimelineName.Finish type, so swapping the last two
		/// constructor arguments still compiles.
		/// </summary>
		public TimelineName.Finish        FinishTimelineName             { get; }
		public TimelineName.Finish        FinishSpecialBentoTimelineName { get; }
	}
}
