namespace CAFU.Stopwatch { }
