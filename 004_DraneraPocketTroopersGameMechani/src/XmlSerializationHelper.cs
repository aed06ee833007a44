/*
 * Wraps XmlSerializer for reading and writing a root type together with extra known types.
 * GetExtraTypesInAssembly supplies those types by finding every concrete class in the base type's
 * assembly that derives from it.
 */
using System;
using System.CodeDom;
using System.Linq;
using System.Reflection;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Dranera.PocketTroopers.GameMechanics
{
    public static class XmlSerializationHelper
    {
        public static void Serialize<TS>(TS obj, XmlWriter writer, Type[] extraTypes)
        {
            // A new serializer is built on every call; the extra types let derived instances be
            // written under the declared root type.
            var serializer = new XmlSerializer(typeof (TS), extraTypes);
            serializer.Serialize(writer, obj);
        }

        public static TD Deserialize<TD>(XmlReader reader, Type[] extraTypes)
        {
            var serializer = new XmlSerializer(typeof (TD), extraTypes);
            return (TD) serializer.Deserialize(reader);
        }

        public static Type[] GetExtraTypesInAssembly(Type baseType)
        {
            var assembly = baseType.Assembly;
            // Includes baseType itself when it is concrete, but looks only in baseType's own
            // assembly.
            var types = assembly.GetTypes().Where(t => !t.IsAbstract && !t.IsInterface && baseType.IsAssignableFrom(t)).ToArray();

            return types;
        }
    }
}
