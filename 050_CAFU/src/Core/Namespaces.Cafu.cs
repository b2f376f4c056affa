// Cafu.Core: the older spelling of CAFU.Core that 011's models import and take nothing from.
namespace Cafu.Core { }
