/*
 * Groups five dirt layers under one rect. Perform creates the layers after the base Perform has
 * finished, and Wipe passes one position to each layer in turn. Wipe relies on Perform having run
 * first, because the five fields stay null until then.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;

namespace Assemblies.Pavilion03.Window
{
	public class Dirts : ZennoVik.Assemblies.Core.Rect
	{
		public const int WIPE_AMOUNT = 30;
		public const int TYPE_AMOUNT = 3;

		private Dirt_01 dirt_01;
		private Dirt_02 dirt_02;
		private Dirt_03 dirt_03;
		private Dirt_04 dirt_04;
		private Dirt_05 dirt_05;

		public Dirts()
		{
		}

		public override void Prepare()
		{
			base.Prepare();

			onPrepareDelegateList.Add(delegate()
			{
				return true;
			});
		}

		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());

			// The layers are created in order from 01 to 05, and Wipe visits them in the same
			// order.
			dirt_01 = this.Instantiate<Dirt_01>();
			dirt_02 = this.Instantiate<Dirt_02>();
			dirt_03 = this.Instantiate<Dirt_03>();
			dirt_04 = this.Instantiate<Dirt_04>();
			dirt_05 = this.Instantiate<Dirt_05>();
		}

		public void Wipe(Vector2 position)
		{
			dirt_01.Wipe(position);
			dirt_02.Wipe(position);
			dirt_03.Wipe(position);
			dirt_04.Wipe(position);
			dirt_05.Wipe(position);
		}
	}
}
