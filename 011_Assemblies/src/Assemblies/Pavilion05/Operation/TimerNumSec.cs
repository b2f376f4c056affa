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
	/// The "sec" label after the timer's digits.
	/// </summary>
	public class TimerNumSec : Image, IAssemblySprite
	{
	}
}
