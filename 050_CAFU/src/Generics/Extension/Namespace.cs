namespace CAFU.Generics.Extension { }
