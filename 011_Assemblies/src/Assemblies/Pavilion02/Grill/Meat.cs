/*
 * One meat sprite. Its index picks the image, and its methods show, fade, flip or send it off
 * screen.
 */
namespace Assemblies.Pavilion02.Grill
{
	public class Meat : ZennoVik.Assemblies.Core.Image, ZennoVik.Assemblies.Core.IAssemblySprite
	{
		public int index {
			get {
				return _index;
			}
			set {
				if (_index != value) {
					_index = value;
				}
			}
		}

		/// <summary>
		/// −1 marks the index as unset. The prepare step returns false until MeatPanel assigns a
		/// real index.
		/// </summary>
		int _index = -1;

		public override void Prepare()
		{
			base.Prepare();

			onPrepareDelegateList.Add (() => {
				if (index == -1) {
					return false;
				}
				// The index is mapped to a Process name. For example, 0 gives Meat_01 and then
				// "meat_01", and 3 gives "meat_04".
				imageName = ((Container.Process) index).ToString ().ToLower ();
				return true;
			});
		}

		public override System.Collections.IEnumerator Perform ()
		{
			yield return StartCoroutine (base.Perform ());
		}

		public void Show ()
		{
			alpha = 1.0f;
		}

		public void Hide ()
		{
			alpha = 0.0f;
		}

		public void FadeIn ()
		{
			FadeIn (7.0f);
		}

		public void FadeOut ()
		{
			FadeOut (7.0f);
		}

		public void Reverse ()
		{
			RotateToZ (180.0f, 0.5f);	
		}

		public void OffScreen ()
		{
			// Moves 1000 left and 1000 up over 2.0, with z set to 1.
			MoveTo (new UnityEngine.Vector3 (position.x - 1000.0f, position.y + 1000.0f, 1.0f), 2.0f);
		}
	}
}
