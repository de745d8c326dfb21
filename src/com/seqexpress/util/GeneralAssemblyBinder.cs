using System;
using System.Runtime.Serialization;

namespace com.seqexpress.util
{
	/// <summary>
	/// Resolves the type names in a saved work file against the running program, whatever
	/// assembly version wrote them, so older files still open. Only the program's own types and
	/// the plain values, collections, colours and Type names they hold are read; any other type in
	/// a file throws, so that object is skipped.
	/// </summary>
	public class GeneralAssemblyBinder : SerializationBinder
	{
		public override Type BindToType(string assemblyName, string typeName)
		{
			Type t = typeof(GeneralAssemblyBinder).Assembly.GetType(typeName);
			if (t == null)
				t = Type.GetType(typeName + ", " + assemblyName);
			if (t == null || !isWorkType(t))
				throw new SerializationException("A work file may not hold " + typeName);
			return t;
		}

		static bool isWorkType(Type t)
		{
			if (t.IsArray)
				return isWorkType(t.GetElementType());
			if (t.IsGenericType && !Array.TrueForAll(t.GetGenericArguments(), isWorkType))
				return false;
			if (typeof(Delegate).IsAssignableFrom(t))
				return false;
			return t.Assembly == typeof(GeneralAssemblyBinder).Assembly || t.IsPrimitive || t.IsEnum || t == typeof(string)
				|| t.Namespace == "System.Collections" || t.Namespace == "System.Collections.Generic" || t == typeof(System.Drawing.Color)
				|| t.FullName == "System.UnitySerializationHolder";
		}
	}

	/// <summary>
	/// A placeholder written in a work file where an object is left out.
	/// </summary>
	[Serializable]
	public class DummyObject
	{
	}
}
