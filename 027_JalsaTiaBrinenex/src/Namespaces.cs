namespace JalsaTia.Brinenex.Extension { }
namespace JalsaTia.Brinenex.Resource { }
namespace JalsaTia.Brinenex.Data.Repository { }
namespace JalsaTia.Brinenex.Presentation.Component { }
