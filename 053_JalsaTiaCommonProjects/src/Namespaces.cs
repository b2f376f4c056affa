// Imported by pavilion parts that use nothing from them.
namespace JalsaTia.Common.Projects.Def { }
namespace JalsaTia.Common.Projects.Domain.Model { }
namespace JalsaTia.Common.Projects.Parameter { }
namespace JalsaTia.Common.Projects.Presentation.Presenter { }
