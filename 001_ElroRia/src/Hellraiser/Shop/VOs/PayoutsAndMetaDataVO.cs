/*
 * Holds a payout list and its metadata. Both start null, and ToString prints the list object
 * rather than its entries.
 */
using System.Collections.Generic;

namespace ElroRia.Hellraiser.Shop.VOs
{
	public class PayoutsAndMetaDataVO
	{
		public PayoutsAndMetaDataVO()
		{
		}

		public List<PayoutListItemVO> Items { get; set; }

		public PayoutMetaDataVO MetaData { get; set; }

		public override string ToString()
		{
			return string.Format("Items [{0}, MetaData: {1}]", Items, MetaData);
		}
	}
}
