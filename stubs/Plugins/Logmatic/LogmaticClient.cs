// Stand-in for the Logmatic client: posts a batch of log objects with the engine's WWW to the input URL the host configures in Url.
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using UnityEngine;

public class LogmaticClient
{
    /// <summary>
    /// Host-facing setting: the input endpoint's base URL (e.g. http://127.0.0.1:8080/v1/input); the API
    /// key is added as the last path segment. While it is not set, every send ends with an error.
    /// </summary>
    public static string Url;

    private readonly string apiKey;

    private readonly object serializer;

    /// <summary>
    /// The serializer is the client's own JSON serializer, a type this assembly cannot name; its
    /// Serialize(object) is called by name, so the batch is sent in the client's format.
    /// </summary>
    public LogmaticClient(string apiKey, object serializer)
    {
        this.apiKey = apiKey;
        this.serializer = serializer;
    }

    /// <summary>
    /// POST {Url}/{api key} with the batch as a JSON array.
    /// </summary>
    public WWW Send<T>(IList<T> logs)
    {
        MethodInfo serialize = serializer.GetType().GetMethod("Serialize", new[] { typeof(object) });
        string json = (string)serialize.Invoke(serializer, new object[] { logs });
        var headers = new Dictionary<string, string> { { "Content-Type", "application/json" } };
        return new WWW(Url + "/" + apiKey, Encoding.UTF8.GetBytes(json), headers);
    }
}
