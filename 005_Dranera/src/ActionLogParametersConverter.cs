/*
 * Reads a JSON object into a Dictionary<LogKey, object> and keeps only properties whose names are
 * LogKey members. Integer values are stored as int, and other values go through the serializer.
 * Writing is not supported, so the converter only reads.
 */
using Dranera.PocketTroopers.Common.Simulation;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

class ActionLogParametersConverter : JsonConverter {
    public override bool CanConvert(Type objectType) {
        return objectType == typeof(Dictionary<LogKey, object>);
    }

    public override bool CanWrite {
        get { return false; }
    }

    public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer) {
        var values = new Dictionary<LogKey, object>();

        // The reader must be on the opening brace; this steps onto the first property name. The
        // loop ends at the closing brace, because that token is not PropertyName.
        reader.Read();
        while (reader.TokenType == JsonToken.PropertyName) {
            if (Enum.IsDefined(typeof(LogKey), reader.Value)) {
                LogKey logKey = (LogKey)Enum.Parse(typeof(LogKey), (string)reader.Value);
                reader.Read();

                object value;
                if (reader.TokenType == JsonToken.Integer) {
                    // Json.NET gives integer tokens as Int64, so 5 is stored as int 5; a value
                    // above Int32.MaxValue throws OverflowException.
                    value = Convert.ToInt32(reader.Value);
                } else {
                    value = serializer.Deserialize(reader);
                }

                values.Add(logKey, value);
            } else {
                // For an unknown key, step onto its value and skip it whole, including any nested
                // object or array.
                reader.Read();
                reader.Skip();
            }

            // Moves past the value to the next property name or the closing brace.
            reader.Read();
        }

        return values;
    }

    public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer) {
        throw new NotSupportedException();
    }
}
