using ZennoVik.Assemblies.Core;

namespace ZennoVik.Utilities
{
	/// <summary>
	/// The sequence tweens that the apple-pie screens call without a duration: they take one second,
	/// the duration those screens give where they name one.
	/// </summary>
	public static class SequenceDefaultDurationExtension
	{
		public static Sequence.SequenceContainer AlphaTo(this Sequence.SequenceContainer sequence, Rect assembly, float alpha)
		{
			return sequence.AlphaTo(assembly, alpha, 1f);
		}

		public static Sequence.SequenceContainer MoveToYWithWait(this Sequence.SequenceContainer sequence, Base assembly, float y)
		{
			return sequence.MoveToYWithWait(assembly, y, 1f);
		}
	}
}
