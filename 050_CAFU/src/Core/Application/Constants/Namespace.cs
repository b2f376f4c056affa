namespace CAFU.Core.Application.Constants { }
