namespace CAFU.Core.Extension { }
