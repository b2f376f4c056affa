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
	/// The "start" label, which goes after 2 s, or the "finish" label, after which the container
	/// ends the game (and removes the label).
	/// </summary>
	public class LabelParent : Image, IAssemblySprite
	{
		public enum Type { Start, End }

		public Type type;

		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());
			imageName = type == Type.Start ? "label_start" : "label_end";
			sequence.InitOrLoad("Label").Wait(2f).Add(() =>
			{
				if (type == Type.Start) Destroy(gameObject);
				else Container.instance.GameEnd();
			}).Run();
		}
	}
}
