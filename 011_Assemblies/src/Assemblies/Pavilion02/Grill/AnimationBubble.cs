/*
 * A bubbling sprite. Perform attaches a 20-frame "bubble_small_" animation. ShowSmall only makes
 * the sprite visible.
 */
namespace Assemblies.Pavilion02.Grill
{
	public class AnimationBubble : ZennoVik.Assemblies.Core.Image, ZennoVik.Assemblies.Core.IAssemblySprite
	{
		ZennoVik.Behaviours.SpriteAnimation spriteAnimation;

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

			spriteAnimation = ZennoVik.Behaviours.SpriteAnimation.AddComponentTo (this, "bubble_small_", 20, true, true);
		}

		public void ShowSmall ()
		{
			alpha = 1.0f;
		}

		public void ShowLarge ()
		{
			// Switches the existing animation to the large frames by changing its prefix, so no
			// second component is added. This needs Perform to have run first.
			spriteAnimation.imageNamePrefix = "bubble_large_";
		}
	}
}
