namespace CAFU.Core.Infrastructure.Diagnostics { }
