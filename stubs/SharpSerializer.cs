// Stand-in for SharpSerializer (Polenter.Serialization): hands on to Newtonsoft.Json, writing the
// object's type names so that Deserialize(stream) gives back an object of its own type.
using System.IO;
using Newtonsoft.Json;

namespace Polenter.Serialization
{
    public class SharpSerializer
    {
        private static readonly JsonSerializerSettings settings = new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.All };

        public void Serialize(object data, Stream stream)
        {
            StreamWriter writer = new StreamWriter(stream);
            writer.Write(JsonConvert.SerializeObject(data, settings));
            writer.Flush();
        }

        public object Deserialize(Stream stream)
        {
            return JsonConvert.DeserializeObject(new StreamReader(stream).ReadToEnd(), settings);
        }
    }
}
