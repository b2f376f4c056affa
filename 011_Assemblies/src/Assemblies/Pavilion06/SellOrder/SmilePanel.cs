/*
 * Area covering the container that collects smile icons. Each AddSmile call starts a Smile at a
 * point derived from the given position. It sends the Smile to the next cell of a grid with 15
 * cells per row, counted by smileNum.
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
	public class SmilePanel : ZennoVik.Assemblies.Core.Rect
	{
        /// <summary>
        /// Smiles placed so far; this picks the next grid cell.
        /// </summary>
        private int smileNum  = 0;

        private int DURATION_X = 100;
        private int DURATION_Y = -80;

		// ========== 初期化系 ==========
		// プレハブによってコールされる関数
		public override void Prepare()
		{
			base.Prepare();


			onPrepareDelegateList.Add(delegate(){
                size = Container.instance.size;

				return true;
			});
		}

		public override System.Collections.IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());
		}



        public void AddSmile(Vector2 initPosition)
        {
            var instance = this.Instantiate<Smile>();
            // Offsets the start by (200, -350), subtracts the panel's position and adds half the
            // container size with y negated.
            instance.position = new Vector2(200, -350) + initPosition - position + new Vector2(Container.instance.size.x, -1 * Container.instance.size.y) / 2;
            // Column is smileNum % 15 and row is smileNum / 15, stepped by DURATION_X and
            // DURATION_Y. For smileNum 17 that is column 2, row 1, giving x = 400 and y = -105;
            // odd rows then shift 50 right, to x = 450.
            instance.targetPosition  = new Vector2(200 + (smileNum %  15 * DURATION_X), -25 + (smileNum /  15) * DURATION_Y);
            if (smileNum / 15 % 2 == 1)
            {
                instance.targetPosition += new Vector2(DURATION_X / 2, 0);
            }

            smileNum++;
        }
	}
}
