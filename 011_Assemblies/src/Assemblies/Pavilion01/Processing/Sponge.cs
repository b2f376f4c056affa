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
	/// Sponge cake sprite; its image can be swapped without touching position or draw order.
	/// </summary>
	public class Sponge : Image, IAssemblySprite
	{
		public Sponge ()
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
		/// Unlike the other pieces, the image name is set before the sheet name; z sets both depth
		/// and sortingOrder.
		/// </summary>
		public void Setup (string spriteName, string spriteSheetName, float x, float y, int z)
		{
			this.name = spriteName;
			depth = z;
			sortingOrder = z;
			SetPos (x, y);
			imageName = spriteName;
			this.spriteSheetName = spriteSheetName;
			alpha = 1;

		}

		public void SetPos (float x, float y)
		{
			position = new Vector2 (x, y);
		}

		public void LoadImage(string spriteName, string spriteSheetName)
		{
            // The image is reassigned only when the name or the sheet actually differs, so
            // repeated calls with the same values do nothing.
            if (spriteName != imageName || this.spriteSheetName != spriteSheetName)
            {
                imageName = spriteName;
                this.spriteSheetName = spriteSheetName;
            }
		}
	}
}
