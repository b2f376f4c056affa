/*
 * Draws a customer's clothing layer from a clothing number set by Customer.Perform; the image is
 * chosen in Prepare and nothing else happens afterwards.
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
	public class CustomerCloth : Image, IAssemblySprite
	{
        /// <summary>
        /// -1 means not yet assigned; Prepare's delegate returns false until Customer sets a real
        /// number.
        /// </summary>
        public int cloth = -1;



		// ========== 初期化系 ==========
		// イニシャライザ
		public CustomerCloth()
		{

		}



		// プレハブによってコールされる関数
		public override void Prepare()
		{
			base.Prepare();


			onPrepareDelegateList.Add(delegate(){
                if (cloth == -1)
                {
                    return false;
                }
                // Zero-padded to two digits: cloth 5 selects clothes_05.
                imageName = ZennoVik.StringExtension.Sprintf("clothes_{0:D2}", cloth);

				return true;
			});
		}

		public override System.Collections.IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());
		}
	}
}
