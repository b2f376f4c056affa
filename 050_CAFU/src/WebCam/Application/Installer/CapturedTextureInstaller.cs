using CAFU.WebCam.Domain.Structure.Presentation;
using CAFU.WebCam.Domain.UseCase;
using Zenject;

namespace CAFU.WebCam.Application.Installer
{
    /// <summary>Binds the stored frame's events and its use case, made as soon as the container starts.</summary>
    public class CapturedTextureInstaller : Installer<CapturedTextureInstaller>
    {
        public override void InstallBindings()
        {
            Container.Bind<StoredTextureEvents>().AsCached();
            Container.Bind<CapturedTextureUseCase>().AsCached().NonLazy();
        }
    }
}
