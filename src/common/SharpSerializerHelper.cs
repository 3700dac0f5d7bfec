/*
 * Wraps SharpSerializer for saving and loading an object through a stream the caller supplies. A
 * null object or stream makes Serialize do nothing, and Deserialize returns null when the stream
 * is null.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Polenter.Serialization;
using System.IO;

namespace BikeraceWP.common
{
    class SharpSerializerHelper
    {
        public static void Serialize(Stream streamObject, object obj)
        {
            if (obj == null || streamObject == null)
                return;
            SharpSerializer serializer = new SharpSerializer();
            serializer.Serialize(obj, streamObject);
        }

        /// <summary>
        /// Takes no target type. It returns whatever object the serializer rebuilds from the
        /// stream, and the caller casts the result.
        /// </summary>
        public static object Deserialize(Stream streamObject)
        {
            if (streamObject == null)
                return null;
            SharpSerializer serializer = new SharpSerializer();
            return serializer.Deserialize(streamObject);
        }
    }
}
