namespace JalsaTia.Common.Extension { }
namespace JalsaTia.Common.Utility { }
