/*
 * Guide finger image for the first apple pie scene. It takes no input and only moves when one of
 * its public methods is called. Each of these methods either sets a start position and starts a
 * tween, or tweens along an arc. The three motions are an arc, a linear up-and-down ping-pong, and
 * a repeating top-to-bottom slide.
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


namespace Assemblies.Pavilion01.ApplePie01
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
		}


		public void MoveRightToLeft(){
			this.Tween (3f, delegate(float value) {
				// Traces a half circle of radius 500 centred at (0, -100). Value 0 gives (500,
				// -100), value 0.5 gives (0, 400), and value 1 gives (-500, -100).
				position = new Vector2(500 * Mathf.Cos(180 * value * Mathf.Deg2Rad), 500 * Mathf.Sin(180 * value * Mathf.Deg2Rad) - 100);
			});
		}

		public void MoveUpAndDown(){
			gameObject.RemoveComponent<ZennoVik.Tweens.Value>();
			gameObject.RemoveComponent<iTween>();
			position = new Vector2 (0, -400f);
			MoveToY(400f, 2f, EaseType.linear, LoopType.pingPong);
		}

		public void MoveUpToDown(){
			gameObject.RemoveComponent<ZennoVik.Tweens.PositionY>();
			gameObject.RemoveComponent<iTween>();
			position = new Vector2 (0, 200f);
			MoveToY(-200f, 2f, EaseType.linear, LoopType.loop);
		}
		
	}

}
