// Stand-in for the Parse SDK: the REST client, sending with the engine's WWW to the Parse server the host configures in ServerUrl.
using System.Collections.Generic;
using System.Text;
using Newtonsoft.Json;
using UnityEngine;

public class ParseClient
{
    /// <summary>
    /// Host-facing setting: the Parse server's base URL (e.g. http://127.0.0.1:8080/parse). While it is
    /// not set, every request ends with an error.
    /// </summary>
    public static string ServerUrl;

    private readonly string appId;

    private readonly string restApiKey;

    public ParseClient(string appId, string restApiKey)
    {
        this.appId = appId;
        this.restApiKey = restApiKey;
    }

    /// <summary>
    /// Creates the object: POST {ServerUrl}/classes/{class name} with its fields as JSON.
    /// </summary>
    public WWW Send(ParseObject parseObject)
    {
        byte[] body = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(parseObject.Data));
        return new WWW(ServerUrl + "/classes/" + parseObject.ClassName, body, GetHeaders());
    }

    /// <summary>
    /// Reads the app's config: GET {ServerUrl}/config, answering {"params": {...}}.
    /// </summary>
    public WWW DownloadConfig()
    {
        return new WWW(ServerUrl + "/config", null, GetHeaders());
    }

    private Dictionary<string, string> GetHeaders()
    {
        return new Dictionary<string, string>
        {
            { "X-Parse-Application-Id", appId },
            { "X-Parse-REST-API-Key", restApiKey },
            { "Content-Type", "application/json" }
        };
    }
}
