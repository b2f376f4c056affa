namespace CAFU.Core.Generics { }
