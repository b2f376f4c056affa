/*
 * Wires the photography scene for Zenject. It first installs the webcam and captured-texture
 * package bindings, then registers scene objects assigned in the inspector under every interface
 * each one implements. Because each binding uses FromInstance, every consumer of one of those
 * interfaces receives that same scene object, and AsTransient adds no new copies.
 */
using Zenject;
using UnityEngine;
using CAFU.WebCam.Application.Installer;
using JalsaTia.Obdara.Presentation.View.Photography;

namespace JalsaTia.Obdara.Application.Installer
{
    public class PhotographyInstaller : MonoInstaller<PhotographyInstaller>
    {
        [SerializeField]
        private Controller controller = default;
        [SerializeField]
        private ButtonShoot buttonShoot = default;
        [SerializeField]
        private ButtonClear buttonClear = default;
        [SerializeField]
        private ButtonBack buttonBack = default;
        [SerializeField]
        private TextureRenderer textureRenderer = default;
        [SerializeField]
        private StoredTextureRenderer storedTextureRenderer = default;

        #region Properties

        private Controller Controller => controller;
        private ButtonShoot ButtonShoot => buttonShoot;
        private ButtonClear ButtonClear => buttonClear;
        private ButtonBack ButtonBack => buttonBack;
        private TextureRenderer TextureRenderer => textureRenderer;
        private StoredTextureRenderer StoredTextureRenderer => storedTextureRenderer;

        #endregion

        #region Public Methods

        public override void InstallBindings()
        {
            // Both package installers add their bindings to this scene's container, next to the
            // scene-object bindings below.
            Installer<WebCamInstaller>.Install(Container);
            Installer<CapturedTextureInstaller>.Install(Container);

            // BindInterfacesTo registers the object under all of its interfaces, so adding an
            // interface to one of these classes makes it injectable here without changing this
            // installer.
            Container
                .BindInterfacesTo<Controller>()
                .FromInstance(Controller)
                .AsTransient();

            Container
                .BindInterfacesTo<ButtonShoot>()
                .FromInstance(ButtonShoot)
                .AsTransient();

            Container
                .BindInterfacesTo<ButtonBack>()
                .FromInstance(ButtonBack)
                .AsTransient();

            Container
                .BindInterfacesTo<ButtonClear>()
                .FromInstance(ButtonClear)
                .AsTransient();

            // StoredTextureRenderer is bound under all of its interfaces here, whereas the finish
            // and reception installers bind it only as ILoadCapturedTextureTrigger.
            Container
                .BindInterfacesTo<StoredTextureRenderer>()
                .FromInstance(StoredTextureRenderer)
                .AsTransient();
        }

        #endregion
    }
}
