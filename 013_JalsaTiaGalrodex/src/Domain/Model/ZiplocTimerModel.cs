using UniRx;

namespace JalsaTia.Galrodex.Domain.Model
{
	/// <summary>
	/// ジップロック制限時間モデル.
	/// </summary>
	public class ZiplocTimerModel : IZiplocTimerModel
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="ZiplocTimerModel"/> class.
		/// </summary>
		/// <param name="time">制限時間（秒）.</param>
		/// <param name="rushTime">制限時間（ラッシュ）（秒）.</param>
		/// <param name="stepSpawnTimes">段階時に経過する時間（秒）.</param>
		public ZiplocTimerModel(float time, float rushTime, float[] stepSpawnTimes)
		{
			Time = time;
			RushTime = rushTime;
			// The array is kept by reference, so changes by the caller affect this model.
			StepSpawnTimes = stepSpawnTimes;
		}

		/// <summary>
		/// 制限時間（秒）.
		/// </summary>
		public float Time { get; private set; }

		/// <summary>
		/// 制限時間（ラッシュ）（秒）.
		/// </summary>
		public float RushTime { get; private set; }

		/// <summary>
		/// 残り時間の割合.
		/// </summary>
		public ReactiveProperty<float> RemainTimePercentage { get; private set; } = new ReactiveProperty<float>(1f);

		/// <summary>
		/// 段階時に経過する時間（秒）.
		/// </summary>
		public float[] StepSpawnTimes { get; private set; }

		/// <summary>
		/// 経過時間.
		/// </summary>
		private float PassedTime { get; set; }

		/// <summary>
		/// 経過時間を設定.
		/// </summary>
		/// <param name="passedTime">経過時間.</param>
		public void SetPassedTime(float passedTime)
		{
			PassedTime = passedTime;
			// Time must be non-zero or this gives infinity or NaN. Example: Time 60, passed 15
			// gives 0.75; passing beyond Time goes negative and is not clamped.
			RemainTimePercentage.Value = 1f - (PassedTime / Time);
		}
	}
}
