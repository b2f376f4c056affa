// Framework namespaces that Pavilion03 and Pavilion04 import and take nothing from.
namespace ZennoVik.ObservableExtensions { }
namespace ZennoVik.Assemblies.Models { }
namespace ZennoVik.Utilities.Math { }
namespace ZennoVik.Utilities.Extensions { }
namespace ZennoVik.Components { }
namespace ZennoVik.UI.ThreeE { }
namespace ZennoVik.Utilities.RandomExtension { }
