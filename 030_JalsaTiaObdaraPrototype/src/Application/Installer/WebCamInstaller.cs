/*
 * Sets up the webcam scene's dependency injection with Zenject. It first adds the webcam library's
 * own bindings, then binds the scene's serialized components and the buttons found in the
 * hierarchy to the trigger interfaces the library consumes. It also wires the runtime permission
 * flow: the permission use case, InitializeUseCase, the presenter, and the views that send
 * requests. Because the Controller and ButtonRequest are both bound as IPermissionRequestSender,
 * the presenter receives both as senders.
 */
using CAFU.RuntimePermission.Domain.UseCase;
using CAFU.WebCam.Domain.UseCase;
using CAFU.WebCam.Presentation.Presenter;
using JalsaTia.Obdara.Prototype.Domain.UseCase;
using JalsaTia.Obdara.Prototype.Presentation.Presenter;
using JalsaTia.Obdara.Prototype.Presentation.View.WebCam;
using UnityEngine;
using Zenject;

namespace JalsaTia.Obdara.Prototype.Application.Installer
{
    public class WebCamInstaller : MonoInstaller
    {
        [SerializeField]
        private Presentation.View.WebCam.Controller controller;

        [SerializeField]
        private ButtonPlay buttonPlay;

        [SerializeField]
        private ButtonStop buttonStop;

        [SerializeField]
        private Monitor monitor;

        [SerializeField]
        private Wipe wipe;

        [SerializeField]
        private Wipe wipe2;

        public override void InstallBindings()
        {
            // Delegates the library's core webcam bindings to its static installer, which runs on
            // this same container.
            CAFU.WebCam.Application.Installer.WebCamInstaller.Install(Container);

            // The use case is built in its own sub-container, which the library's installer fills.
            // NonLazy makes it resolve at startup even though nothing here requests it.
            Container.Bind<CapturedTextureUseCase>()
                .FromSubContainerResolve()
                .ByMethod(CAFU.WebCam.Application.Installer.CapturedTextureInstaller.Install)
                .AsTransient()
                .NonLazy();

            // BindInterfacesTo exposes the scene Controller under every interface it implements.
            // That makes it the webcam initialize trigger, a permission request sender and the
            // single permission result receiver.
            Container.BindInterfacesTo<Presentation.View.WebCam.Controller>()
                .FromInstance(controller)
                .AsCached();

            Container.Bind<IPlayWebCamTrigger>()
                .To<ButtonPlay>()
                .FromInstance(buttonPlay)
                .AsCached();

            Container.Bind<IStopWebCamTrigger>()
                .To<ButtonStop>()
                .FromInstance(buttonStop)
                .AsCached();

            Container.BindInterfacesTo<Monitor>()
                .FromInstance(monitor)
                .AsCached();

            Container.BindInterfacesTo<Wipe>()
                .FromInstance(wipe)
                .AsCached();

            Container.BindInterfacesTo<Wipe>()
                .FromInstance(wipe2)
                .AsCached();

            Container.Bind<ICaptureWebCamTrigger>()
                .To<ButtonCapture>()
                .FromComponentInHierarchy()
                .AsCached();

            Container.Bind<ISaveCapturedTextureTrigger>()
                .To<ButtonSave>()
                .FromComponentInHierarchy()
                .AsCached();

            Container.Bind<ILoadCapturedTextureTrigger>()
                .To<ButtonLoad>()
                .FromComponentInHierarchy()
                .AsCached();


            // The factory is called once, while bindings are installed, and every consumer shares
            // that one instance.
            Container.Bind<IRuntimePermissionUseCase>()
                .FromInstance(new RuntimePermissionUseCase.Factory().Create())
                .AsCached();

            // Exposing it as IInitializable lets Zenject call Initialize after injection, which
            // subscribes the permission flow.
            Container.BindInterfacesTo<InitializeUseCase>()
                .AsCached();

            Container.BindInterfacesTo<RuntimePermissionPresenter>()
                .AsCached();

            // This is a second IPermissionRequestSender alongside the Controller, so injecting
            // IEnumerable<IPermissionRequestSender> yields both.
            Container.Bind<IPermissionRequestSender>()
                .To<ButtonRequest>()
                .FromComponentInHierarchy()
                .AsCached();
        }
    }
}
