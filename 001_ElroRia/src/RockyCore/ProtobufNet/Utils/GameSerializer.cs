using System;
using System.IO;
using ProtoBuf.Meta;

namespace ElroRia.RockyCore.ProtobufNet.Utils
{
	/// <summary>
	/// The serializer for the game's wire contracts: protobuf-net's runtime model, which reads the
	/// contracts' attributes.
	/// </summary>
	public class GameSerializer
	{
		public void Serialize(Stream pDestination, object pValue)
		{
			RuntimeTypeModel.Default.Serialize(pDestination, pValue);
		}

		public object Deserialize(Stream pSource, object pValue, Type pType)
		{
			return RuntimeTypeModel.Default.Deserialize(pSource, pValue, pType);
		}
	}
}
