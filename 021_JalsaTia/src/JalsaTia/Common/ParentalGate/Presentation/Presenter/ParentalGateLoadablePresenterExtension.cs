/*
 * Extension methods that open, close and query the parental gate scene. Every opening overload
 * funnels into the one that takes a model. That overload loads Common_ParentalGate additively,
 * waits for its Controller to awake, then gives the controller's presenter the model and shows it.
 * Closing finds the controller among the loaded objects and asks its presenter to close. The
 * visibility check asks the routing use case whether that scene is loaded.
 */
using System;
using JalsaTia.Common.ParentalGate.Domain.Model;
using JalsaTia.Common.ParentalGate.Presentation.View.ParentalGate;
using UnityEngine.SceneManagement;
using UniRx;
using UnityEngine;

namespace JalsaTia.Common.ParentalGate.Presentation.Presenter
{
    public static class ParentalGateLoadablePresenterExtension
    {
        /// <summary>
        /// ペアレンタルゲートを表示
        /// </summary>
        public static void OpenParentalGate(this IParentalGateControllablePresenter presenter, Action onUnlock, string pavilionName = "", string triggerName = "")
        {
            presenter.OpenParentalGate(onUnlock, null, pavilionName, triggerName);
        }

        /// <summary>
        /// ペアレンタルゲートを表示
        /// </summary>
        public static void OpenParentalGate(this IParentalGateControllablePresenter presenter, Action onUnlock, Action onClose, string pavilionName = "", string triggerName = "")
        {
            // The callbacks and labels are wrapped in a model here, so that the scene-loading
            // overload below is the single path that opens the gate.
            var model = new ParentalGateModel(onUnlock, onClose, pavilionName, triggerName);
            presenter.OpenParentalGate(model);
        }

        /// <summary>
        /// ペアレンタルゲートを表示
        /// </summary>
        public static void OpenParentalGate(this IParentalGateControllablePresenter presenter, IParentalGateModel parentalGateModel)
        {
            presenter
                .RoutingUseCase
                .LoadSceneAsObservable("Common_ParentalGate", LoadSceneMode.Additive)
                .Select(x => x.Controller as View.ParentalGate.Controller)
                .SelectMany(x => x.OnAwakeAsObservable())
                .Select(x => x?.GetPresenter())
                .Subscribe(x =>
                {
                    // The model is handed over before Show in the same callback, which runs once
                    // per scene load.
                    x.SetParentalGateModel(parentalGateModel);
                    x.Show();
                });
        }

        /// <summary>
        /// ペアレンタルゲートを閉じる
        /// </summary>
        public static void CloseParentalGate(this IParentalGateControllablePresenter presenter)
        {
            var view = GameObject.FindObjectOfType<View.ParentalGate.Controller>();
            // When no gate controller exists, this returns without doing anything, so calling it
            // with no gate open is a no-op.
            if (view == null)
            {
                return;
            }
            var parentalGatePresenter = view.GetPresenter();
            parentalGatePresenter.Close();
        }

        /// <summary>
        /// ペアレンタルゲートが表示されているかを確認する
        /// </summary>
        public static bool HasParentalGateShown(this IParentalGateControllablePresenter presenter)
        {
            // The check is by scene name, which must stay the same as the name loaded in
            // OpenParentalGate.
            return presenter.RoutingUseCase.HasLoaded("Common_ParentalGate");
        }
    }
}
