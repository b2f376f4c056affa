/*
 * The fire gauge frame. Perform creates the mask, and Increase widens it over 7.0.
 */
namespace Assemblies.Pavilion02.Grill
{
	public class FireGaugePanel : ZennoVik.Assemblies.Core.Image, ZennoVik.Assemblies.Core.IAssemblySprite
	{
		public override void Prepare()
		{
			base.Prepare();

			onPrepareDelegateList.Add (() => {
				return true;
			});

		}

		public override System.Collections.IEnumerator Perform ()
		{
			yield return StartCoroutine (base.Perform ());

			mask = this.Instantiate<FireGaugeMask> ();
		}

		FireGaugeMask mask;
	
		public void Increase ()
		{
			// The mask's width is the panel width times the tweened value, and its height stays
			// the panel's. For example, a 400-wide panel and a value of 0.5 give a mask 200 wide.
			// Each call starts its own tween.
			mask.Tween (7.0f, (value) => {
				mask.rect.sizeDelta = new UnityEngine.Vector2 (rect.sizeDelta.x * value, rect.sizeDelta.y);
			});
		}
	}
}
