// Stand-in for the UniRx.Async namespace (async support of older UniRx releases); imported, nothing used from it.
namespace UniRx.Async { }
