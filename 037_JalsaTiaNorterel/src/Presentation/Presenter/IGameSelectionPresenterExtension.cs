/*
 * Reads and writes the current WorkType held by GameSelectionUseCase and derives the next
 * explanation scene from it.
 */
using CAFU.Core.Presentation.Presenter;
using CAFU.Generics.Domain.UseCase;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.UI;
using JalsaTia.Norterel.Application;

namespace JalsaTia.Norterel.Presentation.Presenter
{
	public static class IGameSelectionPresenterExtension
	{
        /// <summary>
        /// Changes the work type that IsMiso, IsTonyu and GetNextScene read.
        /// </summary>
        public static void SetWorkType(this IGameSelectionPresenter presenter, WorkType workType)
        {
            presenter.GameSelectionUseCase.Change(workType, false);
        }

        public static SceneName GetNextScene(this IGameSelectionPresenter presenter)
        {
            // Miso continues to the malt catch explanation; every other work type goes to the
            // centrifugation one.
            return presenter.IsMiso() ? SceneName.ExplainMaltCatch : SceneName.ExplainCentrifugation;
        }

        public static bool IsMiso(this IGameSelectionPresenter presenter)
        {
			// Compares against WorkType.Miso only, so every other value returns false.
			return presenter.GameSelectionUseCase.GetCurrent() == WorkType.Miso;
        }

        /// <summary>
        /// Returns true when the current WorkType is SoyMilk or Miso, reading GetCurrent once per
        /// comparison.
        /// </summary>
        public static bool IsTonyu(this IGameSelectionPresenter presenter)
        {
			return presenter.GameSelectionUseCase.GetCurrent() == WorkType.SoyMilk || presenter.GameSelectionUseCase.GetCurrent() == WorkType.Miso;
		}
	}
}
