// Imported by files that use nothing from it.
namespace JalsaTia.Obdara.Application.Presenter { }
