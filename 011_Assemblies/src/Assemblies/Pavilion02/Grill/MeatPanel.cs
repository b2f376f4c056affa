/*
 * The grill's meat area. Perform creates oil, bubble, smoke, turner and four meats. ShowMeat picks
 * what to change from the container's current step, and the turner methods handle flipping and
 * removal.
 */
namespace Assemblies.Pavilion02.Grill
{
	public class MeatPanel : ZennoVik.Assemblies.Core.Rect
	{
		/// <summary>
		/// Holds one meat per step, Meat_01 to Meat_04, indexed 0 to 3.
		/// </summary>
		Meat[] meats = new Meat[4];
		MeatOil meatOil;
		AnimationBubble animationBubble;
		AnimationSmokePanel animationSmokePanel;

		Turner turner;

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

			meatOil = this.Instantiate<MeatOil> ();
			animationBubble = this.Instantiate<AnimationBubble> ();
			animationSmokePanel = this.Instantiate<AnimationSmokePanel> ();
			turner = this.Instantiate<Turner> ();
			for (int i = 0; i < meats.Length; i++) {
				Meat meat = this.Instantiate<Meat> ();
				// Meat's prepare step reports false until this index is assigned.
				meat.index = i;
				meats [i] = meat;
			}

		}

		public void ShowMeat ()
		{

			// Unknown and Finish match no case, so nothing changes for them.
			switch (Assemblies.Pavilion02.Grill.Container.instance.currentProcess) {
			
			case Container.Process.Meat_01:
				meats [0].Show ();
				break;
			case Container.Process.Meat_02:
				meatOil.Show ();
				animationBubble.ShowSmall ();
				animationSmokePanel.ShowLarge ();
				// The second meat fades in over 7.0 on top of the first, which stays visible until
				// ReverseMeat hides it.
				meats [1].FadeIn ();
				break;
			case Container.Process.Meat_03:
				turner.Hide ();
				meats [2].Show ();
				// Meat 1 was rotated by ReverseMeat. The next meat replaces it here.
				meats [1].Hide ();
				break;
			case Container.Process.Meat_04:
				meatOil.Expand ();
				animationBubble.ShowLarge ();
				animationSmokePanel.Show ();
				meats [3].FadeIn ();
				// Cross-fades from the third meat to the fourth over the same 7.0.
				meats [2].FadeOut ();
				break;
			}
		}

		public void PrepareTurner ()
		{
			turner.Show ();
		}

		public void ReverseMeat ()
		{
			// Hides the first meat and flips the second. Meat_03's ShowMeat then swaps in the
			// third.
			turner.Move ();
			meats [0].Hide ();
			meats [1].Reverse ();
		}

		public void TakeMeat ()
		{
			// The turner and the last meat leave together. Container waits 3.0 before switching
			// screens.
			turner.OffScreen ();
			meats [3].OffScreen ();

		}
	}
}
