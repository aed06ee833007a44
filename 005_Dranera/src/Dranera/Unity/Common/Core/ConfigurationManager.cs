using Newtonsoft.Json;
using UnityEngine;

namespace Dranera.Unity.Common.Core
{
    /// <summary>
    /// Reads the settings object T once from the JSON text asset "Configuration/&lt;T's name&gt;"
    /// in the client's Resources folder. Configuration is null while that asset is missing.
    /// </summary>
    public static class ConfigurationManager<T> where T : class
    {
        private const string ConfigurationFolder = "Configuration/";

        private static T configuration;

        public static T Configuration
        {
            get
            {
                if (configuration == null)
                {
                    configuration = Load();
                }

                return configuration;
            }
        }

        private static T Load()
        {
            string path = ConfigurationFolder + typeof(T).Name;
            var asset = Resources.Load(path) as TextAsset;
            if (asset == null)
            {
                Logger.LogError(string.Format("Configuration {0} is not found in Resources.", path), LogTag.CONFIGURATION);
                return null;
            }

            return JsonConvert.DeserializeObject<T>(asset.text);
        }
    }
}
