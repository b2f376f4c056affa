namespace CAFU.Core.Extensions.UniRx { }
