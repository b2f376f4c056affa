/*
 * On Zenject initialization, it turns each request event from the presenter into a webcam
 * authorization request. The boolean result is routed back to the presenter as Accept when true
 * and Reject when false.
 */
using CAFU.Core.Domain.UseCase;
using CAFU.RuntimePermission.Domain.UseCase;
using UniRx;
using UnityEngine;
using Zenject;

namespace JalsaTia.Obdara.Prototype.Domain.UseCase
{
    public class InitializeUseCase : IUseCase, IInitializable
    {
        [Inject]
        IRuntimePermissionUseCase RuntimePermissionUseCase { get; set; }

        [Inject]
        IPermissionHandlable PermissionHandlablePresenter { get; set; }

        void IInitializable.Initialize()
        {
            // Share lets both subscriptions below use one upstream subscription. Each request
            // therefore triggers a single permission call rather than one call per branch.
            var source = PermissionHandlablePresenter
                .RequestAsObservable()
                .SelectMany(_ => RuntimePermissionUseCase.RequestPermission(UnityEngine.UserAuthorization.WebCam))
                .Do(x => Debug.Log(x))
                .Share();

            source
                .Where(x => x == true)
                .Subscribe(_ => PermissionHandlablePresenter.Accept());

            source
                .Where(x => x == false)
                .Subscribe(_ => PermissionHandlablePresenter.Reject());
        }
    }
}
