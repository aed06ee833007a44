using System;

namespace Dranera.PocketTroopers.Utils
{
    /// <summary>
    /// The name the editor shows for a serialized field.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class FieldNameAttribute : Attribute
    {
        public FieldNameAttribute(string name)
        {
            this.Name = name;
        }

        public string Name { get; private set; }
    }
}
