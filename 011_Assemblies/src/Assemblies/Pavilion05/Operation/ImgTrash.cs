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
	/// The litter lying beside the machine.
	/// </summary>
	public class ImgTrash : Image, IAssemblySprite
	{
	}
}
