using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using ZennoVik;
using ZennoVik.Assemblies.Core;
using ZennoVik.Tweens;
using ZennoVik.Libraries;

namespace Assemblies.Pavilion05.Operation
{
	/// <summary>
	/// One digit of the timer, "timer_num0" to "timer_num9".
	/// </summary>
	public class TimerNum : Image, IAssemblySprite
	{
		public void Change(int num)
		{
			imageName = "timer_num{0}".Sprintf(num);
		}
	}
}
