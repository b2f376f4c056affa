/*
 * Extension methods that give any IEvaluationPresenter access to stars, time results, regulation
 * and result voices. Each call forwards unchanged to the presenter's EvaluationUseCase. The star
 * and time methods take a SceneName, so set and get calls name the scene they concern.
 */
using System.Collections.Generic;
using CAFU.Core.Presentation.Presenter;
using JalsaTia.Renbevia.Application.Enumerates;
using UnityEngine;

namespace JalsaTia.Renbevia.Presentation.Presenter
{
    public static class EvaluationPresenterExtension
    {
        public static StarType GetStar(this IEvaluationPresenter presenter, SceneName sceneName)
        {
            return presenter.EvaluationUseCase.GetStar(sceneName);
        }

        public static void SetStar(this IEvaluationPresenter presenter, SceneName sceneName, StarType starType)
        {
            presenter.EvaluationUseCase.SetStar(sceneName, starType);
        }

        public static int GetResultSummary(this IEvaluationPresenter presenter)
        {
            return presenter.EvaluationUseCase.GetResultSummary();
        }

        /// <summary>
        /// Takes the scene whose regulation should be loaded, whereas GetRegulationMap takes no
        /// scene and returns whatever map the use case currently gives.
        /// </summary>
        public static void LoadEvaluationRegulation(this IEvaluationPresenter presenter, SceneName sceneName)
        {
            presenter.EvaluationUseCase.LoadEvaluationRegulation(sceneName);
        }

        /// <summary>
        /// Returns the use case's Dictionary, with int keys and StarType values, exactly as
        /// received; nothing here copies it.
        /// </summary>
        public static Dictionary<int, StarType> GetRegulationMap(this IEvaluationPresenter presenter)
        {
            return presenter.EvaluationUseCase.GetRegulationMap();
        }

        public static void SetTimeResult(this IEvaluationPresenter presenter, SceneName sceneName, float time)
        {
            presenter.EvaluationUseCase.SetTimeResult(sceneName, time);
        }

        public static float GetTimeResult(this IEvaluationPresenter presenter, SceneName sceneName)
        {
            return presenter.EvaluationUseCase.GetTimeResult(sceneName);
        }

        /// <summary>
        /// The two voice getters differ only in which use case method they call: GetResultVoice or
        /// GetResultVoiceChallenge.
        /// </summary>
        public static AudioClip GetResultVoice(this IEvaluationPresenter presenter)
        {
            return presenter.EvaluationUseCase.GetResultVoice();
        }

        public static AudioClip GetResultVoiceChallenge(this IEvaluationPresenter presenter)
        {
            return presenter.EvaluationUseCase.GetResultVoiceChallenge();
        }
    }

}
