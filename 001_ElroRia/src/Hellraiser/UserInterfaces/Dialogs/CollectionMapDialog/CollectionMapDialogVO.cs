/*
 * Carries the one flag the collection map dialog reads: whether it shows a visited player's
 * collection.
 */
using ElroRia.RockyCore.UserInterfaces.VOs;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.CollectionMapDialog
{
	public class CollectionMapDialogVO : IViewPropertiesVO
	{
		public bool IsVisitor { get; private set; }
		
		public CollectionMapDialogVO(bool isVisitor)
		{
			IsVisitor = isVisitor;
		}
	}
}
