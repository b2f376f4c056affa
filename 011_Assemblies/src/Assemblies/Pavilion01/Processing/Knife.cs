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
	/// Knife sprite that starts hidden; callers must set alpha to show it.
	/// </summary>
	public class Knife : Image, IAssemblySprite
	{
		public Knife ()
		{

		}

		public override void Prepare ()
		{
			base.Prepare ();

			onPrepareDelegateList.Add (() => {
				// Starts fully transparent, so it stays invisible until something shows it.
				alpha = 0;
				return true;
			});
		}

		public override IEnumerator Perform ()
		{
			yield return StartCoroutine (base.Perform ());
		}

		public void SetPos(float x, float y)
		{
			position = new Vector2 (x, y);
		}

		public void SetRotate(float rotZ)
		{
			// Only the z angle changes; x and y rotation are kept.
			rotation = new Vector3 (rotation.x, rotation.y, rotZ);
		}
	}
}
