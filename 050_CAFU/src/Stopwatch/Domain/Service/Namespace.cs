namespace CAFU.Stopwatch.Domain.Service { }
