namespace JalsaTia.Torralia.Presentation.View.Common.Controls { }
namespace JalsaTia.Torralia.Datastore { }
namespace JalsaTia.Torralia.Domain.Data { }
namespace JalsaTia.Torralia.Application.Constant { }
namespace JalsaTia.Torralia.Application.Extension { }
