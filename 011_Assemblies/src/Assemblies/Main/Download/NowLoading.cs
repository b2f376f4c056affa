using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Tweens;
using ZennoVik.Utilities;
using System.Collections;

namespace Assemblies.Main.Download
{
	public class NowLoading : Image, IAssemblySprite
	{
		static OnPrepareDelegate onPrepareDelegate = delegate
		{
			return true;
		};

		public NowLoading()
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

			// The label fades to transparent over one second, waits, fades back in, then waits one
			// more second.
			sequence.InitOrLoad("Init", true)
				.AlphaToWithWait(this, 0, 1, EaseType.linear, LoopType.none)
				.Wait(0.5f)
				.AlphaToWithWait(this, 1, 1, EaseType.linear, LoopType.none)
				.Wait(1)
				.Run();
		}
	}
}
