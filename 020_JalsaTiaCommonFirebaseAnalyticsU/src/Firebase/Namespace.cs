// Imported by pavilion parts that use nothing from them.
namespace JalsaTia.Common.Firebase.Domain.Repository { }
namespace JalsaTia.Common.Firebase.Domain.Service { }
namespace JalsaTia.Common.Firebase.Analytics.View { }
