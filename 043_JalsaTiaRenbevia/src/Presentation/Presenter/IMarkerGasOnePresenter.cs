/*
 * Declares a presenter exposing two Unit-valued observables, named for a correct gas placement and
 * for all houses becoming correct.
 */
using System;
using UniRx;
using CAFU.Core.Presentation.Presenter;
using JalsaTia.Renbevia.Domain.UseCase;
using JalsaTia.Renbevia.Application.Enumerates;
using UnityEngine;

namespace JalsaTia.Renbevia.Presentation.Presenter
{
	/// <summary>
	/// ハウスのマーカーが保持するpresenter
	/// </summary>
	public interface IMarkerGasOnePresenter : IPresenter
	{
		IObservable<Unit> OnGasCorrectAsObservable ();
		IObservable<Unit> OnAllHouseCorrectAsObservable ();
	}
}
