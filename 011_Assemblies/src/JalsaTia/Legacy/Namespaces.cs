// Namespaces of the older app's pavilions that files import and take nothing from.
namespace JalsaTia.Legacy.Pavilions.Book01.PreemptiveBook02 { }
namespace JalsaTia.Legacy.Pavilions.Book01.PreemptiveBook02.Behaviours { }
