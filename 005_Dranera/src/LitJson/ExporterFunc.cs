/*
 * Delegates that write an object through a JsonWriter: a public generic form, and an untyped form
 * that is internal because it has no modifier.
 */
namespace LitJson
{
    public delegate void ExporterFunc<T>(T obj, JsonWriter writer);

    delegate void ExporterFunc(object obj, JsonWriter writer);
}
