/*
 * Builds an observable that replays a collection's elements and then completes.
 */
using System;
using System.Collections.Generic;
using UniRx;

namespace JalsaTia.Soltadex.Util
{
    /// <summary>
    /// UniRxのObservableクラスの拡張クラス
    /// <para>UniRx自体のバージョンアップをしたくなった時に、切り分けやすくするためにObservableクラス自体に追加するのではなくこのクラスに追加してください</para>
    /// </summary>
    public static class ObservableEx
    {
        /// <summary>
        /// 指定したコレクションの要素を通知するシーケンス
        /// <para>observable: (value1, value2, ..., valueN)</para>
        /// </summary>
        /// <param name="values">シーケンスが通知する要素のコレクション</param>
        public static IObservable<TValue> Returns<TValue>(IEnumerable<TValue> values)
        {
            // Each subscription enumerates values again, synchronously, before Subscribe returns.
            // An empty collection yields only OnCompleted.
            return Observable.Create<TValue>(observer =>
            {
                foreach (var value in values)
                {
                    observer.OnNext(value);
                }

                observer.OnCompleted();
                // Every value has already been sent at this point, so there is nothing left for
                // disposal to cancel.
                return Disposable.Empty;
            });
        }
    }
}
