/*
 * Contract for a JSON node that is both a list and an ordered dictionary. It adds Is* queries for
 * each value kind, typed getters and setters, and GetJsonType/SetJsonType to read or switch the
 * node's JsonType. ToJson either returns a string or writes into a JsonWriter the caller supplies.
 */
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;

namespace LitJson
{
    public interface IJsonWrapper :
        IList, IOrderedDictionary
    {
        bool IsArray    { get; }
        bool IsBoolean  { get; }
        bool IsDouble   { get; }
        bool IsInt      { get; }
        bool IsLong     { get; }
        bool IsObject   { get; }
        bool IsString   { get; }

        bool      GetBoolean ();
        double    GetDouble  ();
        int       GetInt     ();
        JsonType  GetJsonType();
        long      GetLong    ();
        string    GetString  ();

        void SetBoolean  (bool val);
        void SetDouble   (double val);
        void SetInt      (int val);
        void SetJsonType (JsonType type);
        void SetLong     (long val);
        void SetString   (string val);

        string ToJson    ();
        void   ToJson    (JsonWriter writer);
    }
}
