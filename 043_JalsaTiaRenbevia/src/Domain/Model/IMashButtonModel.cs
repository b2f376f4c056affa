/*
 * Declares mutable mash-button state: a main gauge and an auto gauge with their maxima, a
 * not-tapped flag and an optional last tapped button, plus rate and full checks.
 */
using UniRx;
using JalsaTia.Renbevia.Application.Enumerates;
using CAFU.Core.Domain.Model;

namespace JalsaTia.Renbevia.Domain.Model
{
	public interface IMashButtonModel : IModel
	{
		float Gauge { get; set; }
		float MaxGauge { get; }

		float AutoGauge { get; set; }
		float MaxAutoGauge { get; set; }

		bool IsNotTappedButton { get; set; }
		MashButtonType? LastTappedButtonType { get; set; }

		float CalcGaugeRate();
		float CalcAutoGaugeRate();
		bool IsMax();
	}
}
