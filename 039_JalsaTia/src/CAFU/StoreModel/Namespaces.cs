namespace CAFU.StoreModel.Domain.Model { }
namespace CAFU.StoreModel.Domain.Repository { }
