namespace CAFU.Stopwatch.Presentation.Presenter { }
