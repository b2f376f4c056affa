using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Tweens;
using ZennoVik.Utilities;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using Application = UnityEngine.Application;

namespace Assemblies.Main.Download
{
	/// <summary>
	/// Counts finished packs and widens the mask to show the share completed.
	/// </summary>
	public class Progress : ZennoVik.Assemblies.Core.Rect
	{
		private int _countTotal;

		private int _countRemain;

		private ProgressMask progressMask;

		public Progress()
		{
		}

		/// <summary>
		/// Uses &lt;= rather than ==, so extra Proceed calls still count as finished.
		/// </summary>
		public bool hasFinished { get { return _countRemain <= 0; } private set { } }

		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());

			Instantiate<ProgressBackground>();
			progressMask = Instantiate<ProgressMask>();
			// Set last; Container waits on this flag, and Proceed needs progressMask to be
			// assigned.
			performed = true;
		}

		public void InitializeCount(int count)
		{
			this._countTotal = count;
			this._countRemain = count;
		}

		public void Proceed()
		{
			// Can go below zero if more successes arrive than packs were counted.
			_countRemain--;
			progressMask.Proceed(_countRemain, _countTotal);
		}
	}

	public class ProgressBackground : Image, IAssemblySprite
	{
		static OnPrepareDelegate onPrepareDelegate = delegate
		{
			return true;
		};

		public ProgressBackground()
		{
		}

		public override void Prepare()
		{
			base.Prepare();
			onPrepareDelegateList.Add(onPrepareDelegate);
		}

		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());
		}
	}

	public class ProgressForeground : Image, IAssemblySprite
	{
		static OnPrepareDelegate onPrepareDelegate = delegate
		{
			return true;
		};

		public ProgressForeground()
		{
		}

		public override void Prepare()
		{
			base.Prepare();
			onPrepareDelegateList.Add(onPrepareDelegate);
		}

		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());
		}
	}

	public class ProgressMask : Image, IAssemblySprite
	{
		static OnPrepareDelegate onPrepareDelegate = delegate
		{
			return true;
		};

		public ProgressForeground progressForeground;

		public ProgressMask()
		{
		}

		public override void Prepare()
		{
			base.Prepare();
			onPrepareDelegateList.Add(onPrepareDelegate);
		}

		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());

			progressForeground = Instantiate<ProgressForeground>();
		}

		public void Proceed(int remain, int total)
		{
			// 870 is the full bar width; with total 4 and remain 3 this gives 870 × 0.25 = 217.5.
			// A total of zero never reaches here, because that case opens the scene directly.
			size = new Vector2(870 * ((total - remain + 0f) / total), size.y); // 0f を足しているのは 整数の除算を回避する為
		}
	}
}
