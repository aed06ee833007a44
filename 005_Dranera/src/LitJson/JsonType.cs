/*
 * Value kinds a JSON node can hold; None, being 0, is the default.
 */
using System;

namespace LitJson
{
    public enum JsonType
    {
        None,

        Object,
        Array,
        String,
        Int,
        Long,
        Double,
        Boolean
    }
}
