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
	/// Sprite for the round cream piece, laid out the same way as CreamClay.
	/// </summary>
	public class CreamRound : Image, IAssemblySprite
	{
		public CreamRound ()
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
		/// z sets both depth and sortingOrder; alpha 1 makes the sprite visible whatever its
		/// earlier state.
		/// </summary>
		public void Setup (string spriteName, string spriteSheetName, float x, float y, int z)
		{
			this.name = spriteName;
			depth = z;
			sortingOrder = z;
			SetPos (x, y);
            this.spriteSheetName = spriteSheetName;
			imageName = spriteName;
			alpha = 1;
		}

		public void SetPos (float x, float y)
		{
			position = new Vector2 (x, y);
		}

        /// <summary>
        /// Changes only the image; position and draw order are kept.
        /// </summary>
        public void LoadImage(string spriteName, string spriteSheetName)
        {
            this.spriteSheetName = spriteSheetName;
            imageName = spriteName;
        }
    }
}
