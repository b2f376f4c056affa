/*
 * Shows the rules panel for a fixed time, then removes itself. It slides to y 0, stays 11 seconds
 * and flies 3000 units up, then calls Root.instance.SetBackRock(false) and destroys its object,
 * about 13 seconds in all.
 */
using System.Collections.Generic;
using UnityEngine;
using ZennoVik;
using ZennoVik.UI;
using ZennoVik.Tweens;
using static ZennoVik.Utilities.Sequence;
using ZennoVik.Debugs;
using ZennoVik.Libraries;
using ZennoVik.Managers;
using ZennoVik.Models;
using ZennoVik.Configs;
using ZennoVik.Behaviours;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using Entity = Models.Pavilion06.Entity;

namespace Assemblies.Pavilion06.SellOrder
{
	public class ImgTutorial : Image, IAssemblySprite
	{
		// ========== 初期化系 ==========
		// イニシャライザ
		public ImgTutorial()
		{

		}



		// プレハブによってコールされる関数
		public override void Prepare()
		{
			base.Prepare();


			onPrepareDelegateList.Add(delegate(){
                return true;
			});
		}

		public override System.Collections.IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());

            // Each move waits for its one-second tween, so the final Add runs only after the panel
            // has left the screen.
            sequence.InitOrLoad("Init").
                MoveToYWithWait(this, 0, 1.0f, EaseType.easeOutBack).
                Wait(11.0f).
                MoveByYWithWait(this, 3000, 1.0f, EaseType.easeInBack).
                Add (delegate(){
                    Root.instance.SetBackRock(false);
                    UnityEngine.Object.Destroy(this.gameObject);
                }).
                Run();
		}
	}
}
