using System;
using System.Linq;

using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace LORBEREL.Common
{
	/// <summary>
	/// Resolves the type names written with TypeNameHandling.Auto for DOM objects: types of this
	/// library, and arrays or generic collections of them and of plain values. Any other named
	/// type is refused, so reading JSON never creates a type of the writer's choosing.
	/// </summary>
	public class DomTypesBinder : DefaultSerializationBinder
	{
		public override Type BindToType(string assemblyName, string typeName)
		{
			var type = base.BindToType(assemblyName, typeName);
			if (!IsDomType(type))
			{
				throw new JsonSerializationException($"Type '{typeName}, {assemblyName}' is not a DOM type.");
			}

			return type;
		}

		private static bool IsDomType(Type type)
		{
			if (type.IsArray)
			{
				return IsDomType(type.GetElementType());
			}

			if (type.IsGenericType && type.Namespace != null && type.Namespace.StartsWith("System.Collections"))
			{
				return type.GetGenericArguments().All(IsDomType);
			}

			return type.Assembly == typeof(DomTypesBinder).Assembly || type.IsPrimitive || type == typeof(string)
				|| type == typeof(Guid) || type == typeof(DateTime) || type == typeof(TimeSpan) || type == typeof(decimal);
		}
	}
}
