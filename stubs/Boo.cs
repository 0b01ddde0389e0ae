// Stand-in for the Boo runtime (Boo.Lang, Boo.Lang.Runtime), which NuGet does not serve: only
// what the game scripts call.
using System;
using System.Collections;
using System.Reflection;

namespace Boo.Lang
{
	public static class Builtins
	{
		/// <summary>
		/// The ints from begin up to end - 1.
		/// </summary>
		public static IEnumerable range(int begin, int end)
		{
			for (int i = begin; i < end; i++)
			{
				yield return i;
			}
		}
	}
}

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static int UnboxInt32(object value)
		{
			return Convert.ToInt32(value);
		}

		public static float UnboxSingle(object value)
		{
			return Convert.ToSingle(value);
		}

		public static bool EqualityOperator(object lhs, object rhs)
		{
			return Equals(lhs, rhs);
		}

		public static string op_Addition(string lhs, string rhs)
		{
			return lhs + rhs;
		}

		/// <summary>
		/// The value as toType, through toType's own implicit conversion from the value's type.
		/// </summary>
		public static object Coerce(object value, Type toType)
		{
			foreach (MethodInfo method in toType.GetMethods(BindingFlags.Public | BindingFlags.Static))
			{
				if (method.Name == "op_Implicit" && method.ReturnType == toType && method.GetParameters()[0].ParameterType.IsInstanceOfType(value))
				{
					return method.Invoke(null, new object[] { value });
				}
			}
			return value;
		}
	}
}
