/*
 * Shows a customer's order as a speech bubble of item icons and marks served items. Customer fills
 * orderItemNoList before Prepare can finish. Perform grows the bubble in after half a second and
 * places one CustomerOrderIcon per ordered item, using a layout picked by the item count.
 * AddGoodIcon later finds an icon by item number for Customer.CheckItem and returns its offset,
 * and Hide shrinks the bubble away when the order is complete.
 */
using System.Collections;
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
using ZennoVik.Assemblies.Common.Dialog;
using ZennoVik.Assemblies.Core;
using Entity = Models.Pavilion06.Entity;

namespace Assemblies.Pavilion06.SellOrder
{
	public class CustomerBlowoff : Image, IAssemblySprite
	{
        /// <summary>
        /// Icons in the same order as orderItemNoList, searched by AddGoodIcon.
        /// </summary>
        private List<CustomerOrderIcon> orderList;

        public List<int> orderItemNoList;



        /// <summary>
        /// Layout A holds three slots for three-item orders, from top to bottom; layout B holds two
        /// slots for the remaining counts.
        /// </summary>
        private static Vector2 _iconPositionA0 = new Vector2(   0, 200);
        private static Vector2 _iconPositionA1 = new Vector2( 100,  75);
        private static Vector2 _iconPositionA2 = new Vector2(  25,-100);

        private static Vector2 _iconPositionB0 = new Vector2(  25, 150);
        private static Vector2 _iconPositionB1 = new Vector2(  25, -50);

        private List<Vector2> iconPositionListA = new List<Vector2>
        {
            _iconPositionA0,
            _iconPositionA1,
            _iconPositionA2
        };

        private List<Vector2> iconPositionListB = new List<Vector2>
        {
            _iconPositionB0,
            _iconPositionB1
        };



		// ========== 初期化系 ==========
		// イニシャライザ
		public CustomerBlowoff()
		{
            orderList = new List<CustomerOrderIcon>();
		}



		// プレハブによってコールされる関数
		public override void Prepare()
		{
			base.Prepare();


			onPrepareDelegateList.Add(delegate(){
                // Holds preparation until Customer has assigned the order list.
                if (orderItemNoList == null)
                {
                    return false;
                }

				return true;
			});
		}

		public override System.Collections.IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());

            sequence.InitOrLoad("Init").
                Wait(0.5f).
                ScaleToWithWait(this, Vector3.one, 0.5f, EaseType.linear).
                Run();

            int i = 0;
            foreach (int itemNo in orderItemNoList)
            {
                var icon = this.Instantiate<CustomerOrderIcon>();
                icon.itemNo = itemNo;

                // One item sits alone at (50, 50), and three items take layout A by index. Any
                // other count takes B by index, e.g. two items go to (25, 150) and (25, -50).
                if      (orderItemNoList.Count == 1) icon.position = new Vector2(50, 50);
                else if (orderItemNoList.Count == 3) icon.position = iconPositionListA[i];
                else                                 icon.position = iconPositionListB[i];

                orderList.Add(icon);

                i++;
            }
		}



        public void Hide()
        {
            this.ScaleTo(Vector3.zero, 0.25f, EaseType.linear, ZennoVik.Tweens.LoopType.none);
        }



        public Vector2 AddGoodIcon(int itemNo)
        {
            foreach (CustomerOrderIcon icon in orderList)
            {
                if (icon.itemNo == itemNo)
                {
                    icon.AddGoodIcon();                    
                    // Offset of the icon from the bubble's own position; the first icon whose
                    // itemNo matches is used.
                    return icon.position - position;
                }
            }

            // When no icon carries itemNo, the caller's smile starts at the customer's own
            // position.
            return Vector2.zero;
        }
	}
}
