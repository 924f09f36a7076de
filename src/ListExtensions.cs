/*
 * Splits a list into consecutive groups of groupNum elements, keeping their order, with any
 * remainder in the last group.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace 客户端 {
    public static class ListExtensions {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<List<T>> SplitIntoGroups<T>(this List<T> list, int groupNum) {
            var result = new List<List<T>>();

            // Five items with groupNum 2 give [a,b],[c,d],[e]. An empty list gives no groups.
            for (int i = 0; i < list.Count; i += groupNum) {
                result.Add(list.Skip(i).Take(groupNum).ToList());
            }
            return result;
        }
    }
}
