// Imported by pavilion parts that use nothing from it.
namespace JalsaTia.Common.Advertise.Utility.Extension { }
