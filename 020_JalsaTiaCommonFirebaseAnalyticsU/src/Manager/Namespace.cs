// Imported by Velnedex, which uses nothing from it.
namespace JalsaTia.Common.FirebaseAnalytics.Manager { }
