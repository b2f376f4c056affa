/*
 * Shows the score of the current player's latest given item in the attached text once the lazy
 * start hook fires.
 */
using CAFU.Core.Presentation.View;
using CAFU.LazyEventHook.Presentation.Presenter;
using JalsaTia.Solbevio.Presentation.Presenter;
using TMPro;
using UniRx;
using UnityEngine;

namespace JalsaTia.Solbevio.Presentation.View.MapGoodItem
{
    [RequireComponent(typeof(TextMeshProUGUI))]
    public class Point : MonoBehaviour, IView
    {
        private void Start()
        {
            this.GetPresenter<ILazyEventHookPresenter>()
                .StartedAsObservable
                .Subscribe(_ => OnStarted())
                .AddTo(this);
        }

        private void OnStarted()
        {
            // This expects the current player to already have a latest given item when the hook
            // fires.
            GetComponent<TextMeshProUGUI>().text = this.GetPresenter<IPlayerItemPresenter>().GetCurrentPlayerLatestGivenItem().Score.ToString();
        }
    }
}
