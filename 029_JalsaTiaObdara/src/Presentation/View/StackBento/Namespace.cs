// Imported by files that use nothing from it.
namespace JalsaTia.Obdara.Presentation.View.StackBento { }
