/*
 * Zenject installer for the finish scene: it installs the captured-texture bindings from the
 * webcam package, then exposes the StoredTextureRenderer assigned in the inspector as the
 * ILoadCapturedTextureTrigger for anything that injects it.
 */
using UnityEngine;
using Zenject;
using CAFU.WebCam.Application.Installer;
using CAFU.WebCam.Presentation.Presenter;
using JalsaTia.Obdara.Presentation.View.Finish;

namespace JalsaTia.Obdara.Application.Installer
{
    public class FinishInstaller : MonoInstaller<FinishInstaller>
    {
        [SerializeField]
        private StoredTextureRenderer storedTextureRenderer = default;

        #region Properties

        private StoredTextureRenderer StoredTextureRenderer => storedTextureRenderer;

        #endregion

        #region Public Methods

        public override void InstallBindings()
        {
            Installer<CapturedTextureInstaller>.Install(Container);

            Container
                .Bind<ILoadCapturedTextureTrigger>()
                .FromInstance(StoredTextureRenderer)
                .AsTransient();
        }

        #endregion
    }
}
