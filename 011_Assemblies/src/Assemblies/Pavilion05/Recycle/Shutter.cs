/*
 * Slides a shutter image vertically. The mode picks the start position, Close mode lowers the
 * shutter shortly after display, and Open raises it off screen and destroys it.
 */
using ZennoVik;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using ZennoVik.Tweens;
using static ZennoVik.Utilities.Sequence;
using System.Collections;
using UnityEngine;

namespace Assemblies.Pavilion05.Recycle
{
	public class Shutter : Image, IAssemblyRawImage
	{
		public enum Mode
		{
			Open,
			Close,
			Unknown
		}
		public Mode mode = Mode.Unknown;
	
		public override void Prepare()
		{
			base.Prepare();

			onPrepareDelegateList.Add(() => 
			{
				// Unknown mode returns false before any position is set.
				if (mode == Mode.Unknown)
				{
					return false;
				}

				switch (mode)
				{
					case Mode.Open:
						position = Vector2.zero;
						break;
					case Mode.Close:
						position = new Vector2(0, 3000f);
						break;
				}

				return true;
			});
		}

		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());

			if (mode == Mode.Close)
			{
				// Close starts 0.5 s after the base display and moves the shutter from y 3000 down
				// to y 0 over 2 s.
				sequence.InitOrLoad("Close").Wait(0.5f)
					.Add(() =>
					{
						Close();
					})
					.Run();
			}
		}

		public void Open()
		{
			ResourceLoader.instance.PlaySE("Pavilion05/Recycle/SE_shutter");
			MoveToY(5000f, 4.5f, EaseType.easeOutSine, LoopType.none);
			// The destroy delay matches the 4.5 s tween, so the object is removed as the shutter
			// reaches y 5000.
			Destroy(gameObject, 4.5f);
		}

		public void Close()
		{
			ResourceLoader.instance.PlaySE("Pavilion05/Recycle/SE_shutter");
			MoveToY(0, 2f, EaseType. easeOutSine, LoopType.none);
		}
	}
}
