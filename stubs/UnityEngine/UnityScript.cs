// Stand-in for Unity's UnityScript runtime: the Array that compiled UnityScript uses, and the
// runtime services that its foreach loops call.
using System.Collections;

namespace UnityScript.Lang
{
    public class Array : CollectionBase
    {
        // Setting an index past the end grows the array; reading one throws.
        public object this[int index]
        {
            get { return InnerList[index]; }
            set
            {
                while (InnerList.Count <= index)
                    InnerList.Add(null);
                InnerList[index] = value;
            }
        }

        public int Add(object value) { return InnerList.Add(value); }
    }

    public static class UnityRuntimeServices
    {
        public static IEnumerator GetEnumerator(object enumerable) { return ((IEnumerable)enumerable).GetEnumerator(); }

        // Writes a changed value type back into the collection; the loops here change nothing.
        public static void Update(IEnumerator enumerator, object newValue) { }
    }
}
