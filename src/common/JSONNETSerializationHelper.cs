/*
 * Writes and reads JSON with Json.NET on a stream the caller supplies. If the object or stream is
 * null, Serialize writes nothing and Deserialize returns null.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.IO;
using Newtonsoft.Json;

namespace BikeraceWP.common
{
    public class JSONNETSerializationHelper
    {
        public static void Serialize(Stream streamObject, object obj)
        {
            if (obj == null || streamObject == null)
                return;
            JsonSerializer serializer = new JsonSerializer();
            JsonWriter writer = new JsonTextWriter(new StreamWriter(streamObject));
            serializer.Serialize(writer, obj);
            // The StreamWriter buffers its output, so without this flush some JSON might never
            // reach the stream. The writer is not disposed, so the caller's stream stays open.
            writer.Flush();
        }

        public static object Deserialize(Stream streamObject, Type objectType)
        {            
            if (objectType == null || streamObject == null)
                return null;
            JsonSerializer serializer = new JsonSerializer();
            JsonReader reader = new JsonTextReader(new StreamReader(streamObject));
            // The result is typed object, so the caller must cast it to objectType.
            return serializer.Deserialize(reader, objectType);
        }
    }
}
