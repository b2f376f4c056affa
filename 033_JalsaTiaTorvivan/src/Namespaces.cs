namespace Extensions { }
namespace JalsaTia.Torvivan.Data.AssetReader.Resources { }
namespace JalsaTia.Torvivan.Data.RequestResponse { }
namespace JalsaTia.Torvivan.Domain.Enumerates.Texts { }
