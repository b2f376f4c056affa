/*
 * Draws the first hair layer tinted with hairColor, then creates CustomerHair2 for the second
 * layer of the same hair type. Customer.Perform sets both fields before Prepare can finish.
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
using Color = UnityEngine.Color;

namespace Assemblies.Pavilion06.SellOrder
{
	public class CustomerHair1 : Image, IAssemblySprite
	{
        public Color hairColor;
        /// <summary>
        /// -1 means unassigned; Prepare's delegate returns false until it is set.
        /// </summary>
        public int hairType = -1;



		// ========== 初期化系 ==========
		// イニシャライザ
		public CustomerHair1()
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
                // hairType 4 gives hair_04_01, and CustomerHair2 then draws hair_04_02.
                imageName = ZennoVik.StringExtension.Sprintf("hair_{0:D2}_01", hairType);
                color     = hairColor;

				return true;
			});
		}

		public override System.Collections.IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());

            var hair2 = this.Instantiate<CustomerHair2>();
            // Only the type is passed on, so the second layer is not given hairColor here.
            hair2.hairType = hairType;
		}
	}
}
