/*
 * Conversion delegates: a public generic form from TJson to TValue, and an untyped
 * object-to-object form that is internal because it has no modifier.
 */
namespace LitJson
{
    public delegate TValue ImporterFunc<TJson, TValue>(TJson input);

    delegate object ImporterFunc(object input);
}
