// Stand-in for UnityScript's runtime (UnityScript.Lang), which NuGet does not serve: only what the
// game scripts and the example program call.
using System.Collections;
using System.Collections.Generic;

namespace UnityScript.Lang
{
	public class Array
	{
		List<object> items;

		public Array(params object[] items)
		{
			this.items = new List<object>(items);
		}

		public object this[int index]
		{
			get { return items[index]; }
			set { items[index] = value; }
		}

		public string Join(string separator)
		{
			return string.Join(separator, items);
		}

		public static implicit operator Array(System.Array array)
		{
			object[] items = new object[array.Length];
			array.CopyTo(items, 0);
			return new Array(items);
		}
	}

	public static class UnityRuntimeServices
	{
		public static IEnumerator GetEnumerator(object enumerable)
		{
			return ((IEnumerable)enumerable).GetEnumerator();
		}

		/// <summary>
		/// Writes a changed loop variable back into its collection. The scripts loop only over
		/// ranges, which have nothing to write back.
		/// </summary>
		public static void Update(IEnumerator enumerator, object newValue)
		{
		}
	}
}
