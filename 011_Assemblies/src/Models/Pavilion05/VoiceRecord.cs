using System.Collections.Generic;
using UnityEngine;

namespace Models.Pavilion05
{
	/// <summary>
	/// The voice recording screen: where its six machines stand, one for each recording.
	/// </summary>
	public class VoiceRecord : Base
	{
		public static readonly List<Vector2> vendingMachineList = new List<Vector2> {
			new Vector2(-600f, 250f), new Vector2(0f, 250f), new Vector2(600f, 250f),
			new Vector2(-600f, -300f), new Vector2(0f, -300f), new Vector2(600f, -300f),
		};
	}
}
