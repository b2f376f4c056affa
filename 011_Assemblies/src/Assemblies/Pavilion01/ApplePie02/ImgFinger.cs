/*
 * Guide finger for the second apple pie scene. On entry it repeatedly slides from y 200 toward y
 * -100. MoveUpAndDown is called when the dough is placed; it clears that tween and ping-pongs on
 * both axes toward -200, starting from the centre.
 */
using ZennoVik;
using ZennoVik.Assemblies.Core;
using ZennoVik.Extensions;
using ZennoVik.Libraries;
using ZennoVik.Utilities;
using System.Collections;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Tweens;
using UnityEngine;
using Assemblies.Pavilion01.Common;


namespace Assemblies.Pavilion01.ApplePie02
{
	public class ImgFinger : ZennoVik.Assemblies.Core.Image, IAssemblySprite
	{

		public ImgFinger (){}

		public override void Prepare(){
			base.Prepare ();


			onPrepareDelegateList.Add (delegate {
				return true;
			});
				
		}

		public override IEnumerator Perform ()
		{
			yield return StartCoroutine(base.Perform ());
			MoveUpToDown();
		}


		private void MoveUpToDown(){
			position = new Vector2 (0, 200f);
			MoveToY(-100f, 2f, EaseType.easeOutSine, LoopType.loop);
		}

		public void MoveUpAndDown(){
			// Removes the running tween components before the new motion starts from the centre.
			gameObject.RemoveComponent<ZennoVik.Tweens.PositionY>();
			gameObject.RemoveComponent<iTween>();
			position = new Vector2 (0, 0f);
			MoveToX (-200f, 2f, EaseType.easeOutSine, LoopType.pingPong);
			MoveToY(-200, 2f, EaseType.easeOutSine, LoopType.pingPong);
		}
		
	}

}
