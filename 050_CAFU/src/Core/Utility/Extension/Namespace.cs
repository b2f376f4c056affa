namespace CAFU.Core.Utility.Extension { }
