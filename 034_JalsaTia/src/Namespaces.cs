namespace Domain.Constant { }
namespace JalsaTia.Dalrevel.Application.Define { }
namespace JalsaTia.Dalrevel.Application.Enumerate.StopwatchTag { }
