// Stand-in for the Parse SDK: an object of a Parse class, holding its fields.
using System.Collections.Generic;

public class ParseObject
{
    public ParseObject(string className, IDictionary<string, string> data)
    {
        ClassName = className;
        Data = data;
    }

    public IDictionary<string, string> Data { get; private set; }

    internal string ClassName { get; private set; }
}
