/*
 * A panel that groups the two smoke puffs as children created in Perform. ShowLarge plays the
 * large puff alone. Show plays the small puff and, 0.1 later, the large one.
 */
namespace Assemblies.Pavilion02.Grill
{
	public class AnimationSmokePanel : ZennoVik.Assemblies.Core.Rect
	{
		AnimationSmokeSmall animationSmokeSmall;
		AnimationSmokeLarge animationSmokeLarge;


		public override void Prepare()
		{
			base.Prepare();

			onPrepareDelegateList.Add (() => {
				AddCanvasGroup (false);
				return true;
			});

			// The first delegate adds the canvas group. This check reports false until
			// uCanvasGroup exists, so prepare does not count as finished before then.
			onPrepareDelegateList.Add (() => {
				if (uCanvasGroup == null) {
					return false;
				}
				return true;
			});
		}

		public override System.Collections.IEnumerator Perform ()
		{
			yield return StartCoroutine (base.Perform ());

			animationSmokeSmall = this.Instantiate<AnimationSmokeSmall> ();
			animationSmokeLarge = this.Instantiate<AnimationSmokeLarge> ();
		}

		public void ShowLarge ()
		{
			animationSmokeLarge.Show ();
		}

		public void Show ()
		{
			// The small puff's own sequence lasts 0.6, so starting the large one after 0.1 makes
			// the two overlap.
			sequence
				.Init ("ShowSmoke")
				.Add (() => {
					animationSmokeSmall.Show ();
				})
				.Wait (0.1f)
				.Add (() => {
					animationSmokeLarge.Show ();
				})
				.Run ();
		}
	}
}
