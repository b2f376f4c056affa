using UnityEngine;
using System.Collections;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using ZennoVik.Utilities;
using ZennoVik.Behaviours;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace Assemblies.Pavilion01.Processing
{
	/// <summary>
	/// Base decoration sprite with no behaviour beyond the shared Prepare and Perform lifecycle.
	/// </summary>
	public class DecoBase : Image, IAssemblySprite
	{
		public DecoBase ()
		{

		}

		public override void Prepare ()
		{
			base.Prepare ();

			onPrepareDelegateList.Add (() => {
				return true;
			});
		}

		public override IEnumerator Perform ()
		{
			yield return StartCoroutine (base.Perform ());
		}
	}
}
