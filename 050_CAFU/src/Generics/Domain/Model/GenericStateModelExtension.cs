using System;

namespace CAFU.Generics.Domain.Model
{
    public static class GenericStateModelExtension
    {
        /// <summary>Changes an enum state to the next declared value (the first after the last).</summary>
        public static void Next<T>(this IGenericStateModel<T> model) where T : struct, Enum
        {
            var values = (T[])Enum.GetValues(typeof(T));
            model.Change(values[(Array.IndexOf(values, model.GetCurrent()) + 1) % values.Length]);
        }
    }
}
