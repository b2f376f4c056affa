// Namespaces that Pavilion06's and Pavilion05's files import and take nothing from.
namespace Library { }
namespace Pavilion06 { }
namespace Assemblies.Common.Dialog { }
namespace Models.Operation.Base.Entity { }
