/*
 * Immutable record of a clerk's type, its Sprite and its reception, menu and finish timeline
 * names, set once in the constructor and read through get-only properties.
 */
using CAFU.Core.Domain.Model;
using UnityEngine;
using JalsaTia.Obdara.Application.Enumerate;

namespace JalsaTia.Obdara.Domain.Model
{
	public class ClerkModel : IClerkModel
	{
		public ClerkModel(
			ClerkType                 clerkType,
			Sprite                    clerkSprite, 
			TimelineName.Reception    receptionTimelineName,
			TimelineName.Menu         menuAskTimelineName,
			TimelineName.Menu         menuOkTimelineName,
			TimelineName.Finish       finishTimelineName)
		{
			ClerkType                  = clerkType;
			ClerkSprite                = clerkSprite;
			ReceptionTimelineName      = receptionTimelineName;
			MenuAskTimelineName        = menuAskTimelineName;
			MenuOkTimelineName         = menuOkTimelineName;
			FinishTimelineName         = finishTimelineName;
		}
		
		public ClerkType                 ClerkType                      { get; }
		public Sprite                    ClerkSprite                    { get; }
		public TimelineName.Reception    ReceptionTimelineName          { get; }
		/// <summary>
		/// Ask and OK are both TimelineName.Menu, so the compiler can't catch them passed in the
		/// wrong order; the constructor takes ask before OK.
		/// </summary>
		public TimelineName.Menu         MenuAskTimelineName            { get; }
		public TimelineName.Menu         MenuOkTimelineName             { get; }
		public TimelineName.Finish       FinishTimelineName             { get; }
	}
}
