using System;
using System.Runtime.Serialization;

namespace com.seqexpress.util
{
	/// <summary>
	/// Resolves the type names in a saved work file against the running program, whatever
	/// assembly version wrote them, so older files still open.
	/// </summary>
	public class GeneralAssemblyBinder : SerializationBinder
	{
		public override Type BindToType(string assemblyName, string typeName)
		{
			Type t = typeof(GeneralAssemblyBinder).Assembly.GetType(typeName);
			if (t != null)
				return t;
			return Type.GetType(typeName + ", " + assemblyName);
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
