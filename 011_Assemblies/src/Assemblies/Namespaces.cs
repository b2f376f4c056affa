// Namespaces of the older app's screens that files import and take nothing from.
namespace Assemblies.Main.Common { }
namespace Assemblies.Common.Collaborator { }
namespace Assemblies.Pavilion01.Jungle { }
