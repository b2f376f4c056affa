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
	/// Plate sprite whose image can be swapped while the activity runs.
	/// </summary>
	public class Plate : Image, IAssemblySprite
	{
		public Plate ()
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

		/// <summary>
		/// お皿の差し替え.
		/// </summary>
		/// <param name="imageName">Image name.</param>
		/// <param name="spriteSheetName">Sprite sheet name.</param>
		public void ChangePlate(string imageName, string spriteSheetName)
		{
			this.spriteSheetName = spriteSheetName;
			this.imageName = imageName;
			// Every swap moves the plate back to (0, -200), so any earlier move is lost.
			position = new Vector2 (0, -200);
		}
	}
}
