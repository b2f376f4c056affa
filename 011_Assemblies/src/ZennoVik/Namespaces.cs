// Namespaces of the framework that files import and take nothing from.
namespace ZennoVik.Managers { }
namespace ZennoVik.Calculations { }
namespace ZennoVik.Exceptions.UI.Dialog { }
namespace ZennoVik.Exceptions.UI.Menu { }
namespace ZennoVik.Exceptions.UI.CommonLinks { }
namespace ZennoVik.Exceptions.UI.Loading { }
namespace ZennoVik.Files { }
namespace ZennoVik.Sounds { }
namespace ZennoVik.Extensions { }
namespace ZennoVik.Logger { }
namespace ZennoVik.Messaging { }
namespace zennovik_ui_image { }
