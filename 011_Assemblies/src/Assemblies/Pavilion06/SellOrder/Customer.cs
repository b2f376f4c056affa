/*
 * Builds one customer of the order game and judges the items dropped on it. Prepare picks the body
 * image and a fixed x for the customer's side. Perform then layers face, cloth and hair children
 * from customerData. Outside the tutorial it also adds the tray and order bubble at once; in the
 * tutorial those wait for PrepareGameStart. The tray forwards each drop to CheckItem, which marks
 * the item served and asks the bubble where a smile should start. Once every ordered item is
 * served, CheckItem plays an exit sequence that spawns the next customer on the same side and
 * destroys this one.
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
using ZennoVik.Assemblies.Common.Dialog;
using ZennoVik.Assemblies.Core;
using Entity = Models.Pavilion06.Entity;

namespace Assemblies.Pavilion06.SellOrder
{
    public class Customer : Image, IAssemblySprite
    {
        /// <summary>
        /// Left and Right pick the fixed x used in Prepare and the exit direction in CheckItem;
        /// Unknown keeps Prepare's delegate returning false.
        /// </summary>
        public enum Side : int
        {
            Left,
            Right,
            Unknown,
        }



        public bool isTutorial = false;



        /// <summary>
        /// Order data for this customer, created in Awake. Its body, face, cloth, hair and order
        /// list feed the child parts, and completedItemNoList grows as CheckItem accepts items.
        /// </summary>
        private Entity.Customer customerData;



        /// <summary>
        /// Stays null until Perform (outside the tutorial) or PrepareGameStart creates it. It is
        /// always made in the same step as the tray that calls CheckItem.
        /// </summary>
        private CustomerBlowoff blowoff;
        private CustomerFace     face;
        public  Side  side = Side.Unknown;



        // ========== 初期化系 ==========
        // イニシャライザ
        public Customer()
        {

        }

        /// <summary>
        /// Number of items ordered; CustomerTray reads it to pick its slot layout.
        /// </summary>
        public int orderItemAmount
        {
            get { return customerData.orderItemNoList.Count; }
        }



        public override void Awake()
        {
            base.Awake();

            customerData = new Entity.Customer();

        }



        // プレハブによってコールされる関数
        public override void Prepare()
        {
			base.Prepare();

			onPrepareDelegateList.Add(delegate(){
				// The body number is zero-padded to two digits, so body 3 gives body_03; this runs
				// even while side is still Unknown.
				imageName = ZennoVik.StringExtension.Sprintf("body_{0:D2}", customerData.body);

                // Returning false while no side is set reports this preparation step as not ready.
                if (side == Side.Unknown)
                {
                    return false;
                }

                switch (side)
                {
                    case (Side.Left):
                    {
                        // Only x is replaced: Left places the customer at -570 and Right at 300,
                        // keeping the prefab's y.
                        position = new Vector2(-570.0f, position.y);
                        break;
                    }
                    case (Side.Right):
                    {
                        position = new Vector2(300.0f, position.y);
                        break;
                    }
                }

				return true;
			});
        }

        public override System.Collections.IEnumerator Perform()
        {
			yield return StartCoroutine(base.Perform());

            face = this.Instantiate<CustomerFace>();
            face.face = customerData.face;

            var cloth = this.Instantiate<CustomerCloth>();
            cloth.cloth = customerData.cloth;

            var hair = this.Instantiate<CustomerHair1>();
            hair.hairColor = customerData.hairColor;
            hair.hairType  = customerData.hair;

            // Normal customers arrive with their tray and order bubble, fading in, scaling to full
            // size and dropping 100 units over one second.
            if (!isTutorial)
            {
                var tray = this.Instantiate<CustomerTray>();
                tray.parent = this;

                blowoff = this.Instantiate<CustomerBlowoff>();
                blowoff.orderItemNoList = customerData.orderItemNoList;

                this.FadeIn(1.0f, EaseType.linear);
                this.ScaleTo(Vector3.one, 1.0f, EaseType.linear);
                this.MoveByY(-100, 1.0f, EaseType.easeOutSine);
            }
            else
            {
                // Tutorial customers appear at once, shifted 200 right and 100 down.
                // PrepareGameStart later slides them 200 back left, so both paths end at the same
                // spot.
                this.alpha    = 1;
                this.scale    = Vector3.one;
                this.position += new Vector2(200.0f, - 100.0f);
            }
        }



        /// <summary>
        /// Has an effect only for tutorial customers. It moves the customer into the normal spot
        /// and creates the tray and bubble that Perform skipped, so items can be dropped from then
        /// on.
        /// </summary>
        public void PrepareGameStart()
        {
            if (isTutorial)
            {
                this.MoveByX(-200, 1.0f, EaseType.easeOutSine);

                var tray = this.Instantiate<CustomerTray>();
                tray.parent = this;

                blowoff = this.Instantiate<CustomerBlowoff>();
                blowoff.orderItemNoList = customerData.orderItemNoList;
            }
        }



        /// <summary>
        /// Returns true only when itemNo is ordered and not yet served. Wrong or repeated items
        /// return false with the fail sound, and once the game has ended it returns false with no
        /// sound.
        /// </summary>
        public bool CheckItem(int itemNo)
        {
            if ((Container.instance.isEndGame)) return false;

            if (
                (customerData.orderItemNoList.Contains(itemNo)) &&
                (!customerData.completedItemNoList.Contains(itemNo))
            )
            {
                customerData.completedItemNoList.Add(itemNo);
                Models.Pavilion06.SellOrder.instance.orderList.Remove(itemNo);

                ResourceLoader.instance.PlaySE("Pavilion06/Common/SE_ok");

                // AddGoodIcon gives the matched icon's offset inside the bubble; adding this
                // customer's position turns it into the smile's start point.
                Container.instance.AddSmile(blowoff.AddGoodIcon(itemNo) + position);

                // The counts match once every ordered item has been served, since each accepted
                // item is added to completedItemNoList just once.
                if (customerData.orderItemNoList.Count == customerData.completedItemNoList.Count)
                {
                    // Exit timeline: raise the draw order, then after 0.75 s hide the bubble with
                    // a 0.25 s shrink. After 0.25 s more, spawn the next customer and smile, slide
                    // 1500 units off toward this side (Left to -1500, Right to +1500) over one
                    // second, and destroy this object.
                    sequence.InitOrLoad("Move").
                        Add (delegate(){
                            this.sortingOrder++;
                        }).
                        Wait(0.75f).
                        Add (delegate(){
                            blowoff.Hide();
                        }).
                        Wait(0.25f).
                        Add (delegate(){
                            Container.instance.CreateNextCustomer(side);
                            face.Smile();
                        }).
                        MoveByXWithWait(this, (int)side == 0 ? -1500 : 1500, 1.0f, EaseType.linear).
                        Add (delegate(){
                            Destroy(this.gameObject);
                        }).
                        Run();
                }

                return true;
            }
            else
            {
                ResourceLoader.instance.PlaySE("Pavilion06/Common/SE_ng");

                return false;
            }
        }
    }
}
