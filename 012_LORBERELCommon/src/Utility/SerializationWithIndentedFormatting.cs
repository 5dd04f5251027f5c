/*
 * Serializes and deserializes object graphs as indented JSON using one shared set of Json.NET
 * settings, built once in the static constructor.
 */
using Newtonsoft.Json;

namespace LORBEREL.Common.Utility
{
    public static class SerializationWithIndentedFormatting
    {
        private static readonly JsonSerializerSettings JsonSerializerSettings;

        static SerializationWithIndentedFormatting()
        {
            // Both directions share these settings, so the $id/$ref reference markers and $type
            // names written on save are resolved on load; TypeNameHandling.Auto writes $type only
            // where the runtime type differs from the declared one.
            JsonSerializerSettings = new JsonSerializerSettings
            {
                ContractResolver = new IgnoreDataMemberContractResolver(),
                PreserveReferencesHandling = PreserveReferencesHandling.Objects,
                TypeNameHandling = TypeNameHandling.Auto,
                SerializationBinder = new DomTypesBinder(),
                Formatting = Formatting.Indented,
            };
        }

        public static T DeserializeJson<T>(string json)
        {
            return JsonConvert.DeserializeObject<T>(json, JsonSerializerSettings);
        }

        public static string SerializeAsJson<T>(T graph)
        {
            return JsonConvert.SerializeObject(graph, JsonSerializerSettings);
        }
    }
}
