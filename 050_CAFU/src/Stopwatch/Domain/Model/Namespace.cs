namespace CAFU.Stopwatch.Domain.Model { }
