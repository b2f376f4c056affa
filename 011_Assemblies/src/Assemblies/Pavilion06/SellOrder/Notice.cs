/*
 * Displays a full-screen notice for the start or end of play. Once a type is set, Perform either
 * bounces the notice to y 0 over one second or snaps it to the origin. It then creates a
 * NoticeText, which draws the image and, for a start notice, runs the countdown. canStart stays
 * false until that countdown sets it, and Hide destroys the notice.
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
    public class Notice : Image, IAssemblySprite
    {
        public enum Type : int
        {
            GameStart,
            GameEnd,
            Unknown,
        }



        private bool _canStart = false;

        /// <summary>
        /// Must be set before preparation can finish.
        /// </summary>
        public Type type = Type.Unknown;
        /// <summary>
        /// True gives the bounce-in; false places the notice at the origin at once, as Shutter's
        /// end notice does.
        /// </summary>
        public bool doMove = false;



        // ========== Accessor ==========
        public bool canStart
        {
            // Set to true by NoticeText when the countdown shows play_start.
            get { return _canStart; }
            set { _canStart = value; }
        }



        // ========== 初期化系 ==========
        // プレハブによってコールされる関数
        public override void Prepare()
        {
			base.Prepare();

			
			onPrepareDelegateList.Add(delegate(){
                if (type == Type.Unknown)
                {
                    return false;
                }

				return true;
			});
        }

        public override System.Collections.IEnumerator Perform()
        {
			yield return StartCoroutine(base.Perform());

            if (doMove)
            {
                this.MoveToY(0, 1.0f, ZennoVik.Tweens.EaseType.easeOutBounce);
            }
            else
            {
                this.position = Vector2.zero;
            }

            var noticeText = this.Instantiate<NoticeText>();
            noticeText.type   = type;
            noticeText.parent = this;
        }



        public void Hide()
        {
            Destroy(this.gameObject);
        }
    }
}
