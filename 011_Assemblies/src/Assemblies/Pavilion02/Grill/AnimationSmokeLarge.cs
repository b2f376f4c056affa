/*
 * A large smoke puff. Show fades it in and then back out over 0.25 each, about half a second in
 * total, through a named sequence.
 */
namespace Assemblies.Pavilion02.Grill
{
	public class AnimationSmokeLarge : ZennoVik.Assemblies.Core.Image, ZennoVik.Assemblies.Core.IAssemblySprite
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
		}
	
		public void Show ()
		{
			sequence
				.InitOrLoad ("ShowAnimationSmokeLarge", true)
				.FadeInWithWait (this, 0.25f)
				.FadeOutWithWait (this, 0.25f)
				.Run ();
		}
	}
}
