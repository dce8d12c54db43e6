// Stand-in for the SilentOrbit protocol buffers runtime (SilentOrbit.ProtocolBuffers): the interface
// its generated messages implement to turn themselves into bytes and back.
namespace SilentOrbit.ProtocolBuffers
{
	public interface IProtoBuf
	{
		byte[] ToBytes();
		object ToObject(byte[] pData);
	}
}
