namespace JalsaTia.Galrodex.Domain.Model
{
	/// <summary>
	/// ジップロックアイテムスポウナーモデル.
	/// </summary>
	public class ZiplocItemSpawnerModel : IZiplocItemSpawnerModel
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="ZiplocItemSpawnerModel"/> class.
		/// </summary>
		/// <param name="span">スポウン間隔.</param>
		/// <param name="rushSpan">スポウン間隔（ラッシュ）.</param>
		/// <param name="maximumIncorrectTimes">最大不正解回数.</param>
		/// <param name="rushMaximumIncorrectTimes">最大不正解回数（ラッシュ）.</param>
		public ZiplocItemSpawnerModel(float span, float rushSpan, int maximumIncorrectTimes, int rushMaximumIncorrectTimes)
		{
			// Values are stored unchecked; a zero or negative span is accepted here as given.
			Span = span;
			RushSpan = rushSpan;
			// The incorrect-answer limits are kept separately for normal and rush play, and
			// callers choose which pair to read.
			MaximumIncorrectTimes = maximumIncorrectTimes;
			RushMaximumIncorrectTimes = rushMaximumIncorrectTimes;
		}

		/// <summary>
		/// スポウン間隔（秒）.
		/// </summary>
		public float Span { get; private set; }

		/// <summary>
		/// スポウン間隔（ラッシュ）（秒）.
		/// </summary>
		public float RushSpan { get; private set; }

		/// <summary>
		/// 最大不正解回数.
		/// </summary>
		public int MaximumIncorrectTimes { get; private set; }

		/// <summary>
		/// 最大不正解回数（ラッシュ）.
		/// </summary>
		public int RushMaximumIncorrectTimes { get; private set; }
	}
}
