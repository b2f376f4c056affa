/*
 * Draws a customer's face from a face number set by Customer.Perform, and swaps to the matching
 * smiling image when Customer finishes its order.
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
    public class CustomerFace : Image, IAssemblySprite
    {
        /// <summary>
        /// -1 means unassigned and keeps Prepare's delegate returning false; Smile reuses the same
        /// number.
        /// </summary>
        public int face = -1;



		// ========== 初期化系 ==========
		// イニシャライザ
		public CustomerFace()
		{

		}



		// プレハブによってコールされる関数
		public override void Prepare()
		{
			base.Prepare();


			onPrepareDelegateList.Add(delegate(){
                if (face == -1)
                {
                    return false;
                }
                imageName = ZennoVik.StringExtension.Sprintf("face_{0:D2}", face);

				return true;
			});
		}

		public override System.Collections.IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());
		}



        public void Smile()
        {
            // Same number, other prefix: face 7 shows face_07 before and smile_07 after.
            imageName = ZennoVik.StringExtension.Sprintf("smile_{0:D2}", face);
        }
    }
}
