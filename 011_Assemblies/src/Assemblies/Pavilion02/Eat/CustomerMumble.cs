/*
 * A customer sprite that mumbles and shakes. Its first image, "_mumble_01", belongs to the same
 * frame prefix that Perform attaches as a stopped four-frame animation. Show makes it visible and
 * starts the animation. Move stops the animation and sways the sprite sideways.
 */
using ZennoVik;

namespace Assemblies.Pavilion02.Eat
{
	public class CustomerMumble : ZennoVik.Assemblies.Core.Image, ZennoVik.Assemblies.Core.IAssemblySprite
	{
		ZennoVik.Behaviours.SpriteAnimation spriteAnimation;
		/// <summary>
		/// The sway step in x units. Move goes +1, −2, +2, −2, +1 of this value, which nets to
		/// zero.
		/// </summary>
		float MOVE_X = 100.0f;

		public override void Prepare()
		{
			base.Prepare();

			onPrepareDelegateList.Add (() => {
				spriteSheetName = "Pavilion02/Eat/Customers/{0}02".Sprintf (Models.Pavilion02.Customer.instance.typeString);
				imageName = "{0}_mumble_01".Sprintf (Models.Pavilion02.Customer.instance.typeLowerString);
				return true;
			});
		}

		public override System.Collections.IEnumerator Perform ()
		{
			yield return StartCoroutine (base.Perform ());

			spriteAnimation = ZennoVik.Behaviours.SpriteAnimation.AddComponentTo (this, "{0}_mumble_".Sprintf(Models.Pavilion02.Customer.instance.typeLowerString), 4, true, true);
			// Stopped straight away so that the frames only run once Show is called. Show and Move
			// use this field, so calling them before Perform finishes throws a
			// NullReferenceException.
			spriteAnimation.StopAnimation ();
		}

		public void Show ()
		{
			alpha = 1.0f;
			spriteAnimation.StartAnimation ();
		}

		public void Move ()
		{
			spriteAnimation.StopAnimation ();

			// With MOVE_X at 100 the offsets are +100, −200, +200, −200, +100, which sum to 0, so
			// the sprite ends where it began. The durations add up to 0.25 + 0.5 × 3 + 0.25 = 2.0.
			sequence
				.Init ("MoveCustomerMumble")
				.MoveByXWithWait (this, MOVE_X, 0.25f)
				.MoveByXWithWait (this, -(MOVE_X * 2.0f), 0.5f)
				.MoveByXWithWait (this, MOVE_X * 2.0f, 0.5f)
				.MoveByXWithWait (this, -(MOVE_X * 2.0f), 0.5f)
				.MoveByXWithWait (this, MOVE_X, 0.25f)
				.Run ();
		}
	}
}
