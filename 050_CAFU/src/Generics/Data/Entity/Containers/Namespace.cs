namespace CAFU.Generics.Data.Entity.Containers { }
