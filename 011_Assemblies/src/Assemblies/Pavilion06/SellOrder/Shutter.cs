/*
 * Closes the shop at the end of play: it creates a GameEnd Notice, plays the shutter sound, lowers
 * itself to y 0 over 1.5 seconds and then waits for the sound to finish.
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
	public class Shutter : Image, IAssemblySprite
	{
		// ========== 初期化系 ==========
		// イニシャライザ
		public Shutter()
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

            // doMove stays false, so the end notice appears at the origin at once.
            this.Instantiate<Notice>().type = Notice.Type.GameEnd;

            // Play comes first in the chain, so the sound starts with the slide.
            sequence.InitOrLoad("Init").
                Play("Pavilion06/SellOrder/SE_shutter", "SE_shutter").
                MoveToYWithWait(this, 0f, 1.5f, EaseType.easeOutSine).
                WaitForFinishPlaySE().
                Run();
		}
	}
}
