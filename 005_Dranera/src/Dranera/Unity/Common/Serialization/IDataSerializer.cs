using System;

namespace Dranera.Unity.Common.Serialization
{
    /// <summary>
    /// Turns objects into text and back.
    /// </summary>
    public interface IDataSerializer
    {
        string Serialize(object data);

        T Deserialize<T>(string text);

        object Deserialize(string text, Type type);
    }
}
