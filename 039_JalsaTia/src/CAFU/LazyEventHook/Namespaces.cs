namespace CAFU.LazyEventHook.Domain.Track { }
