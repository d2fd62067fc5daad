using UnityEngine;
using System;

public static class TypeInfo
{
	/// Checks if the passed type is internally supported so it can be serialized.
	public static bool IsPrimitive(Type t)
	{
		// First check built in types
		if(t.IsPrimitive) return true;
		
		// Then some more complex but simple types that are value type compatible
		Type[] comptypes = new Type[] { 
			typeof(System.Enum), typeof(string), typeof(char), typeof(bool), typeof(byte), 
			typeof(short), typeof(int), typeof(long), typeof(float), typeof(double), typeof(decimal), 
			typeof(sbyte), typeof(ushort), typeof(uint), typeof(ulong), typeof(Guid), 
			typeof(DateTime), typeof(DateTimeOffset), typeof(TimeSpan)
		};
		// Exact type match only, so a concrete enum type is checked apart from typeof(System.Enum).
		if(t.IsEnum) return true;
		if (Array.IndexOf(comptypes, t) != -1) return true;
		
		// If neither of those check out we're not a value type compatible:
		return false;
	}
}
