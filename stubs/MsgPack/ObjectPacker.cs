// Stand-in for msgpack-unity's MsgPack.ObjectPacker: packs public fields as JSON bytes, which only it reads back.
using System.Text;
using Newtonsoft.Json;

namespace MsgPack
{
    public class ObjectPacker
    {
        public byte[] Pack(object o) => Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(o));
        public T Unpack<T>(byte[] buf) => JsonConvert.DeserializeObject<T>(Encoding.UTF8.GetString(buf));
    }
}
