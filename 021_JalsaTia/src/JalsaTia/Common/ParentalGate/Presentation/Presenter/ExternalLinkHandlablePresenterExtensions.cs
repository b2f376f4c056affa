/*
 * Extension methods that run an external-link action directly except in the iOS player. There they
 * first open a parental gate that carries the action as its unlock callback. The shorter overload
 * passes a null close callback.
 */
using System;
using JetBrains.Annotations;
using UnityEngine;
using JalsaTia.Common.ParentalGate.Domain.Model;

namespace JalsaTia.Common.ParentalGate.Presentation.Presenter
{
    [PublicAPI]
    public static class ExternalLinkHandlablePresenterExtensions
    {
        /// <summary>
        /// 外部リンクを開く（iOSの場合はペアレンタルゲートを表示）
        /// </summary>
        /// <param name="onUnlock">ペアレンタルゲートを解除できた時の処理（すぐに実行されるなのでURLを設定してください）</param>
        public static void OpenExternalLink(this IExternalLinkHandlablePresenter presenter, Action onUnlock, string pavilionName = "", string triggerName = "")
        {
            // No close action is supplied, so the gate opened on iOS gets a null onClose.
            presenter.OpenExternalLink(onUnlock, null, pavilionName, triggerName);
        }

        /// <summary>
        /// 外部リンクを開く（iOSの場合はペアレンタルゲートを表示）
        /// </summary>
        /// <param name="onUnlock">ペアレンタルゲートを解除できた時の処理（すぐに実行されるなのでURLを設定してください）</param>
        public static void OpenExternalLink(this IExternalLinkHandlablePresenter presenter, Action onUnlock, Action onClose, string pavilionName = "", string triggerName = "")
        {
            // Application.platform equals IPhonePlayer only in an iOS build. Elsewhere, including
            // the editor, onUnlock runs at once and onClose is never called.
            if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                var parentalGateModel = new ParentalGateModel(onUnlock, onClose, pavilionName, triggerName);
                presenter.OpenParentalGate(parentalGateModel);
            }
            else
            {
                onUnlock();
            }
        }
    }
}
