/*
 * Apron sprite for the roulette scene. During preparation it is nudged 10 units right for Boy and
 * Girl patients only; for example, x 120 becomes 130, while other types keep the laid-out
 * position.
 */
using ZennoVik.Assemblies.Core;
using System.Collections;
using UnityEngine;

namespace Assemblies.Pavilion04.Roulette
{
	public class Apron : Image, IAssemblySprite
	{
		public Apron() : base()
		{
		}

		public override void Prepare()
		{
			base.Prepare();
			onPrepareDelegateList.Add(delegate ()
			{
				switch (Models.Pavilion04.Patient.instance.type)
				{
					case Models.Pavilion04.Patient.Type.Boy:
					case Models.Pavilion04.Patient.Type.Girl:
						position = new Vector2(position.x + 10, position.y);
						break;
				}
				return true;
			});
		}

		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());
		}
	}
}
