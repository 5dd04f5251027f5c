using System.Runtime.Serialization;

using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace LORBEREL.Common
{
	/// <summary>
	/// Used for control JSON-format conversion for DOM objects serialization.
	/// </summary>
	public class IgnoreDataMemberContractResolver : DefaultContractResolver
	{
		/// <summary>
		/// Is used as replacement for JsonIgnore if user wants to defined custom ignoring policy in JSON serialization.
		/// </summary>
		protected override JsonProperty CreateProperty(System.Reflection.MemberInfo member, MemberSerialization memberSerialization)
		{
			var property = base.CreateProperty(member, memberSerialization);

			var ignoreAttributes = member.GetCustomAttributes(typeof(IgnoreDataMemberAttribute), true);
			property.Ignored = property.Ignored || ignoreAttributes.Length > 0;

			return property;
		}
	}
}
