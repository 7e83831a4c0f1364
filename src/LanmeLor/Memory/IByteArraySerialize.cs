/*
 * Contract for types that write themselves to, and read themselves back from, a ByteArrayBuffer.
 */
namespace LanmeLor.Memory
{
    public interface IByteArraySerialize
    {
        void Serialize(ByteArrayBuffer iData);
        void Deserialize(ByteArrayBuffer iData);
    }
}
