namespace CAFU.Music.Domain.Enumerates { }
