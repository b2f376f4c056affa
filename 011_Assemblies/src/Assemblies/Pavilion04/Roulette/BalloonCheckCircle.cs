/*
 * Check mark in the order balloon. An index of -1 means unassigned, and preparation does not
 * complete until the frame sets a real index, counted from 0 per frame.
 */
using ZennoVik.Assemblies.Core;
using System.Collections;

namespace Assemblies.Pavilion04.Roulette
{
	public class BalloonCheckCircle : Image, IAssemblySprite
	{
		private int _index = -1;

		public BalloonCheckCircle() : base()
		{
		}

		public int index
		{
			get
			{
				return _index;
			}
			set
			{
				if (_index != value)
				{
					_index = value;
				}
			}
		}

		public override void Prepare()
		{
			base.Prepare();
			onPrepareDelegateList.Add(delegate ()
			{
				if (index == -1)
				{
					return false;
				}
				return true;
			});
		}

		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());
		}
	}
}
