/*
 * Sorts a collection in place by a key, refilling the same instance instead of returning a new
 * one.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace DordaTec
{
    public static class Extensions
    {
        public static void SortObsCol<TSource, TKey>(this Collection<TSource> source, Func<TSource, TKey> keySelector)
        {
            // ToList forces the lazy OrderBy to run now; otherwise it would read the collection
            // after Clear had emptied it.
            var tmp = source.OrderBy(keySelector).ToList();
            source.Clear();
            foreach (var p in tmp)
                source.Add(p);
        }
    }
}
