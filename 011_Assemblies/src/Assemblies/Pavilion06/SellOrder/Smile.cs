/*
 * Animated smile icon that flies from its start point to targetPosition over half a second.
 * SmilePanel.AddSmile sets both positions right after creating it, before Perform reads
 * targetPosition.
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
	public class Smile : Image, IAssemblySprite
	{
        public Vector2 targetPosition;



		// ========== 初期化系 ==========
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

            // Adds a sprite animation over the icn_smile72_ images.
            ZennoVik.Behaviours.SpriteAnimation.AddComponentTo(this, "icn_smile72_", 2, true);

            this.MoveTo(targetPosition, 0.5f, ZennoVik.Tweens.EaseType.easeOutSine);
		}
	}
}
