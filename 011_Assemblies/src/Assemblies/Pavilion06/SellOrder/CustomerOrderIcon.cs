/*
 * Shows one ordered item as an icon that pops in from zero scale; it is used both in the order
 * bubble and on the tray. AddGoodIcon overlays a CustomerOrderIconGood mark when the item is
 * served.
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
	public class CustomerOrderIcon : Image, IAssemblySprite
	{
        public int itemNo = -1;



		// ========== 初期化系 ==========
		// イニシャライザ
		public CustomerOrderIcon()
		{

		}



		// プレハブによってコールされる関数
		public override void Prepare()
		{
			base.Prepare();


			onPrepareDelegateList.Add(delegate(){
                // Set before the itemNo check, so the icon is invisible from preparation until
                // Perform scales it up.
                scale         = Vector3.zero;
                if (itemNo == -1)
                {
                    return false;
                }
                // itemNo 2 selects crew_bg_02.
                imageName = ZennoVik.StringExtension.Sprintf("crew_bg_{0:D2}", itemNo);

				return true;
			});
		}

		public override System.Collections.IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());

            // Grows to full size over half a second with an overshooting ease.
            this.ScaleTo(Vector3.one, 0.5f, EaseType.easeOutBack);
		}

		

		public void AddGoodIcon()
		{
            this.Instantiate<CustomerOrderIconGood>();
		}
	}
}
