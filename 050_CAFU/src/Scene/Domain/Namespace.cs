namespace CAFU.Scene.Domain.UseCase { }
namespace CAFU.Scene.Domain.Service { }
namespace CAFU.Scene.Domain.Repository { }
