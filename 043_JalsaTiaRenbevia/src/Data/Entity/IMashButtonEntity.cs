/*
 * Declares read-only tuning values for the mash-button gauge: the gauge limit and step sizes as
 * floats, intervals in milliseconds, and an idle threshold in seconds since the last tap.
 */
using CAFU.Core.Data.Entity;

namespace JalsaTia.Renbevia.Data.Entity
{
	public interface IMashButtonEntity : IEntity
	{
		// マックスゲージ
		float MaxGauge { get; }
		// 自然回復時の最小値
		float BaseAutoGauge { get; }
		// 自然回復時の最大値
		float MaxAutoGauge { get; }
		// タップによる上昇値
		float IncreaseAutoGaugeByTap { get; }
		// 自動回復時の減少値
		float DecreaseAutoGauge { get; }
		// 自動回復で増して行くインターバル
		int AutoIntervalMillSeconds { get; }
		// 自然回復で減少時のインターバル
		int DecreaseAutoGaugeIntervalMillSeconds { get; }
		// 最後のタップから減少するまでの期間
		int TimeNotTapSecondsThreshold { get; }
	}
}
