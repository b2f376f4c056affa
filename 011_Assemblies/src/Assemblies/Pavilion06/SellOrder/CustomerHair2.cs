/*
 * Draws the second hair layer for the hair type handed over by CustomerHair1, using the _02 image
 * of that type.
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
	public class CustomerHair2 : Image, IAssemblySprite
	{
        /// <summary>
        /// -1 means unassigned; the delegate returns false until CustomerHair1 sets it.
        /// </summary>
        public int hairType = -1;



		// ========== 初期化系 ==========
		// イニシャライザ
		public CustomerHair2()
		{

		}



		// プレハブによってコールされる関数
		public override void Prepare()
		{
			base.Prepare();


			onPrepareDelegateList.Add(delegate(){
                if (hairType == -1)
                {
                    return false;
                }
                // Zero-padded to two digits: hairType 12 gives hair_12_02.
                imageName = ZennoVik.StringExtension.Sprintf("hair_{0:D2}_02", hairType);

				return true;
			});
		}

		public override System.Collections.IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());
		}
	}
}
