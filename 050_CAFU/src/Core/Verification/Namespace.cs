namespace CAFU.Core.Verification { }
