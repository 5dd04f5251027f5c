/*
 * Central Json.NET setup for the domain objects: one shared settings instance, built once, drives
 * serializing, deserializing and deep cloning. Reference preservation writes each object once and
 * refers back to it, so shared and cyclic references survive a round trip. Automatic type names
 * record the concrete type where it differs from the declared one, and those names pass through
 * DomTypesBinder.
 */
using System;
using Newtonsoft.Json;

namespace LORBEREL.Common.Dom
{
  public static class Serialization
  {
    private static readonly JsonSerializerSettings JsonSerializerSettings;

    static Serialization()
    {
      JsonSerializerSettings = new JsonSerializerSettings
      {
        ContractResolver = new IgnoreDataMemberContractResolver(),
        PreserveReferencesHandling = PreserveReferencesHandling.Objects,
        TypeNameHandling = TypeNameHandling.Auto,
        SerializationBinder = new DomTypesBinder()
      };
    }

    public static T DeserializeJson<T>(string json)
    {
      return JsonConvert.DeserializeObject<T>(json, JsonSerializerSettings);
    }

    public static T DeserializeJson<T>(string json, int maxDepth)
    {
      return DoFuncWithMaxDepth(() => JsonConvert.DeserializeObject<T>(json, JsonSerializerSettings), maxDepth);
    }

    public static string SerializeAsJson<T>(T graph)
    {
      return JsonConvert.SerializeObject(graph, JsonSerializerSettings);
    }

    /// <summary>
    /// Null input returns default. Otherwise the graph makes a full JSON round trip, so the copy
    /// holds only what the serializer writes.
    /// </summary>
    public static T DeepCloneJson<T>(this T graph)
    {
      if (ReferenceEquals(graph, null))
      {
        return default(T);
      }

      return DeserializeJson<T>(SerializeAsJson(graph));
    }

    /// <summary>
    /// Sets MaxDepth on the shared settings for the duration of func, and the finally block
    /// restores the previous value even when deserialization throws.
    /// </summary>
    private static T DoFuncWithMaxDepth<T>(Func<T> func, int maxDepth)
    {
      int? prevMaxDepth = JsonSerializerSettings.MaxDepth;
      JsonSerializerSettings.MaxDepth = maxDepth;
      try
      {
        return func();
      }
      finally
      {
        JsonSerializerSettings.MaxDepth = prevMaxDepth;
      }
    }
  }
}
