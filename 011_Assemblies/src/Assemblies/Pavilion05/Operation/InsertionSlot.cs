using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using ZennoVik;
using ZennoVik.Assemblies.Core;
using ZennoVik.Tweens;
using ZennoVik.Libraries;

namespace Assemblies.Pavilion05.Operation
{
	/// <summary>
	/// A slot of the machine for one juice; it takes cans of that juice until full, with a charge
	/// target on it that a dragged can is dropped on.
	/// </summary>
	public class InsertionSlot : Image, IAssemblySprite
	{
		public const int CAPACITY = 3;

		public Models.Pavilion05.Entity.Can canType;
		private int count;

		public bool isFull { get { return count >= CAPACITY; } }

		public override void Prepare()
		{
			base.Prepare();
			onPrepareDelegateList.Add(() =>
			{
				if (canType == null) return false;
				imageName = "{0:D2}".Sprintf((int)canType.juice);
				position = canType.position;
				return true;
			});
		}

		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());
			Instantiate<ChargeTarget>().parentSlot = this;
		}

		/// <summary>
		/// Takes a can of this slot's juice while not full; a full slot lets the container check
		/// whether all are.
		/// </summary>
		public bool AppendCan(Models.Pavilion05.Entity.Can can)
		{
			if (isFull || can.juice != canType.juice) return false;
			count++;
			ResourceLoader.instance.PlaySE("Pavilion05/Operation/SE_charge");
			if (isFull) Container.instance.CheckSlot();
			return true;
		}
	}
}
