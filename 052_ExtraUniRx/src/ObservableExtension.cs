using System;
using System.Collections.Generic;
using UniRx;

namespace ExtraUniRx
{
    public static class ObservableExtension
    {
        /// <summary>
        /// Drops values equal to default(T) (null, 0, the first enum member).
        /// </summary>
        public static IObservable<T> IsNotDefault<T>(this IObservable<T> source) =>
            source.Where(x => !EqualityComparer<T>.Default.Equals(x, default(T)));

        public static ICachedObservable<T> Cache<T>(this IObservable<T> source) => new CachedObservable<T>(source);
    }
}
