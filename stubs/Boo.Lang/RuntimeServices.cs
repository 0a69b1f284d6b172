// Stand-in for the Boo runtime (not served by any registry): the two calls that the converted
// scripts make, comparing the boxed values for the operator that they name.
using System;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static bool ToBool(object value)
		{
			return (bool)value;
		}

		public static object InvokeBinaryOperator(string operatorName, object lhs, object rhs)
		{
			if (operatorName == "op_GreaterThanOrEqual")
			{
				return Convert.ToDouble(lhs) >= Convert.ToDouble(rhs);
			}
			throw new NotSupportedException(operatorName);
		}
	}
}
