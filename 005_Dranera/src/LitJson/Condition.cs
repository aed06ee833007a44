/*
 * Internal context states for LitJson; the members number implicitly from InArray = 0 to Value =
 * 4.
 */
namespace LitJson
{
  internal enum Condition
  {
    InArray,
    InObject,
    NotAProperty,
    Property,
    Value
  }
}
