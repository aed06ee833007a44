using System;
using System.Reflection;
using Dranera.Unity.Common.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

/// <summary>
/// Json.NET serializer. Settings belongs to this instance, so converters added to it apply only
/// to what this instance reads and writes. By default it reads the server's objects as their
/// classes are written: it sets properties with private setters, uses non-public default
/// constructors, and takes the "$type" the server writes on items of a base class. A property
/// is set to what the server sent; one that cannot be set (a figure computed from others, such
/// as a squad's soldiers seen through the battle's attacker squad) is not read into.
/// </summary>
public class JSONSerializer : IDataSerializer
{
    /// <summary>
    /// One resolver for every instance, so the contracts it builds for a type are reused.
    /// </summary>
    private static readonly PrivateSetterContractResolver ContractResolver = new PrivateSetterContractResolver();

    public JSONSerializer()
    {
        this.Settings = new JsonSerializerSettings
        {
            ContractResolver = ContractResolver,
            ConstructorHandling = ConstructorHandling.AllowNonPublicDefaultConstructor,
            ObjectCreationHandling = ObjectCreationHandling.Replace,
            TypeNameHandling = TypeNameHandling.Auto
        };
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

    /// <summary>
    /// Makes a property whose setter is private writable, as it is for a public setter.
    /// </summary>
    private sealed class PrivateSetterContractResolver : DefaultContractResolver
    {
        protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
        {
            var property = base.CreateProperty(member, memberSerialization);
            var propertyInfo = member as PropertyInfo;
            if (!property.Writable && propertyInfo != null && propertyInfo.GetSetMethod(true) != null)
            {
                property.Writable = true;
            }

            return property;
        }
    }
}
