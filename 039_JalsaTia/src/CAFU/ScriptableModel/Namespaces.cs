namespace CAFU.ScriptableModel.Domain.Model { }
namespace CAFU.ScriptableModel.Domain.Repository { }
namespace CAFU.ScriptableModel.Domain.UseCase.ScriptableModel { }
