/*
 * An empty ServerClientSignal subtype for the visitor collection map reply; it adds no members.
 */
using ElroRia.RockyCore.MessageHandling.Signals;

namespace ElroRia.Hellraiser.CollectionMap.Commands
{
	public class GetVisitorCollectionMapServerSignal : ServerClientSignal
	{
	}
}
