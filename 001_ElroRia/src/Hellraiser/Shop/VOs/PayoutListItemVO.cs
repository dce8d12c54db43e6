/*
 * Reward entry for a payout, holding a type, an amount and an id. RewardType is derived on each
 * read by mapping the payout type through RewardTypeEnumHelper.
 */
using ElroRia.Hellraiser.RewardSystem.VOs;

namespace ElroRia.Hellraiser.Shop.VOs
{
	public class PayoutListItemVO : IRewardVO
	{
		public PaymentDetailTypeEnum payoutType;

		private int _amount;

		/// <summary>
		/// The constructor always overwrites the -1 default, and RewardId reads and writes this
		/// same field.
		/// </summary>
		public int Id = -1;

		public PayoutListItemVO(PaymentDetailTypeEnum type, int amount, int id)
		{
			payoutType = type;
			Amount = amount;
			Id = id;
		}

		public int RewardId
		{
			get
			{
				return Id;
			}

			private set
			{
				Id = value;
			}
		}

		public RewardTypeEnum RewardType
		{
			get
			{
				return RewardTypeEnumHelper.GetTypeByPaymentDetailType(payoutType);
			}
		}

		public int Amount
		{
			get
			{
				return _amount;
			}

			set
			{
				_amount = value;
			}
		}
	}
}
