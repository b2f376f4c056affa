using CAFU.WebCam.Domain.Structure.Presentation;
using CAFU.WebCam.Domain.UseCase;
using Zenject;

namespace CAFU.WebCam.Application.Installer
{
    /// <summary>Binds the camera's events and the use case that runs the camera on the scene's triggers.</summary>
    public class WebCamInstaller : Installer<WebCamInstaller>
    {
        public override void InstallBindings()
        {
            Container.Bind<WebCamEvents>().AsCached();
            Container.BindInterfacesTo<WebCamUseCase>().AsCached();
        }
    }
}
