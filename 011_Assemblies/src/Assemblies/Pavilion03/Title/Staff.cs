/*
 * Groups the left and right staff images. It creates both as children during Perform and starts
 * both slide-ins together on Show. Show must not run before Perform, because left and right stay
 * null until then.
 */
using ZennoVik.Assemblies.Core;
using ZennoVik.Tweens;
using System.Collections;
using static ZennoVik.Assemblies.Base;

namespace Assemblies.Pavilion03.Title
{
	public class Staff : ZennoVik.Assemblies.Core.Rect
	{
		private StaffLeft left;
		private StaffRight right;

		public Staff()
		{
		}

		#region implemented abstract members of Assembly

		public override void Prepare()
		{
			base.Prepare();
			onPrepareDelegateList.Add(()=>{
				return true;
			});
		}

		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());
		
			left = this.Instantiate<StaffLeft>();
			right = this.Instantiate<StaffRight>();
		}
		#endregion

		public void Show()
		{
			left.Show();
			right.Show();
		}
	}
}
