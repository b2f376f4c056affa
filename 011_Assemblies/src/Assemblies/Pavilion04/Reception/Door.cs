/*
 * Treats the two door leaves as one reception door, playing the door sound on each Open and Close.
 * The leaves are created in Perform, so Open and Close must wait until it has run; Open slides
 * them apart by equal and opposite 295 units.
 */
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using System.Collections;

namespace Assemblies.Pavilion04.Reception
{
	public class Door : Rect
	{
		private DoorLeft left;
		private DoorRight right;

		public Door() : base()
		{
		}

		public override void Prepare()
		{
			base.Prepare();
			onPrepareDelegateList.Add(delegate ()
			{
				return true;
			});
		}

		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());
			left = Instantiate<DoorLeft>();
			right = Instantiate<DoorRight>();
		}

		public void Open()
		{
			ResourceLoader.instance.Play("Pavilion04/Reception/SE_door", "SE_door", true);
			left.Open(-295.0f);
			right.Open(295.0f);
		}

		public void Close()
		{
			ResourceLoader.instance.Play("Pavilion04/Reception/SE_door", "SE_door", true);
			left.Close();
			right.Close();
		}
	}
}
