/*
 * A sprite that slides sideways as the menu moves. Move tweens it 396 units against the direction,
 * and after 0.5 seconds it adds the direction to moveCounter. Whenever that counter is even, the
 * setter snaps x back to 0.
 */
using UnityEngine;
using ZennoVik.Assemblies;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using ZennoVik.Utilities;
using ZennoVik.Tweens;
using Image = ZennoVik.Assemblies.Core.Image;

namespace ZennoVik.UI.Menu
{
	public class Field : Image, IAssemblySprite
	{
		const int BORDER_SIZE = 4;

		int _moveCounter;

		public int moveCounter
		{
			get => _moveCounter;
			set
			{
				if (_moveCounter != value)
				{
					_moveCounter = value;
				}
				// Runs on every assignment, even when the value is unchanged. With direction 1 the
				// sprite moves to -396 and the counter goes 1 then 2, and at 2 x resets to 0; a
				// counter of -1 or 1 keeps the slid position.
				ResetPositionIfNeeded();
            }
		}

		public override void Prepare ()
		{
			base.Prepare ();

			onPrepareDelegateList.Add (() =>
			{
				return true;
			});
		}

		public override System.Collections.IEnumerator Perform ()
		{
			yield return StartCoroutine(base.Perform());
		}

		public void Move(Container.MoveDirection moveDirection)
		{
			sequence.InitOrLoad(nameof(Move)).Add(() =>
			{
				MoveByX(396f * -(int)moveDirection, 0.25f, EaseType.linear);
			})
			.Wait(0.5f)
			.Add(() =>
			{
				moveCounter += (int)moveDirection;
			}).Run();
		}

		void ResetPositionIfNeeded()
		{
			if (_moveCounter % 2 == 0)
			{
				position = new Vector3(0f, position.y);
			}
		}
	}
}
