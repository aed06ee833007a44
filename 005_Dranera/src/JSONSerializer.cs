using System;
using Dranera.Unity.Common.Serialization;
using Newtonsoft.Json;

/// <summary>
/// Json.NET serializer. Settings belongs to this instance, so converters added to it apply only
/// to what this instance reads and writes.
/// </summary>
public class JSONSerializer : IDataSerializer
{
    public JSONSerializer()
    {
        this.Settings = new JsonSerializerSettings();
    }

    public JsonSerializerSettings Settings { get; private set; }

    public string Serialize(object data)
    {
        return JsonConvert.SerializeObject(data, this.Settings);
    }

    public T Deserialize<T>(string text)
    {
        return JsonConvert.DeserializeObject<T>(text, this.Settings);
    }

    public object Deserialize(string text, Type type)
    {
        return JsonConvert.DeserializeObject(text, type, this.Settings);
    }
}
