/*
 * Adds a zero-based running index to each emitted value.
 */
using System;
using UniRx;

namespace JalsaTia.Soltadex.Util
{
  public static class IObservableExtension
  {
    /// <summary>
    /// 値にインデックスを付けて流す
    /// <para>indexedobservable: 0, a, 1, b, 2, c, 3, d</para>
    /// </summary>
    public static IObservable<IndexedValue<TValue>> WithIndexed<TValue>(this IObservable<TValue> observable)
    {
      // The counter belongs to this call, so all subscriptions to the result share it and advance
      // it.
      int index = 0;
      return observable.Select(it => new IndexedValue<TValue>(index++, it));
    }
  }
}
