/*
 * Static lookups that turn payment detail types and monetization item strings into reward types,
 * and strings into payment detail types. Each lookup falls back to its NONE or none value for
 * anything not listed.
 */
namespace ElroRia.Hellraiser.Shop.VOs
{
	public class RewardTypeEnumHelper
	{
		public RewardTypeEnumHelper()
		{
		}

		public static RewardTypeEnum GetTypeByPaymentDetailType(PaymentDetailTypeEnum paymentPackageType)
		{
			// Payment detail types without a case here, including none, map to NONE.
			RewardTypeEnum result = RewardTypeEnum.NONE;
			switch (paymentPackageType)
			{
			case PaymentDetailTypeEnum.booster:
				result =  RewardTypeEnum.BOOSTER;
				break;
			case PaymentDetailTypeEnum.currencyPremium:
				result =  RewardTypeEnum.CURRENCY_PREMIUM;
				break;
			case PaymentDetailTypeEnum.fillLives:
				result =  RewardTypeEnum.LIVES_REFILL;
				break;
			case PaymentDetailTypeEnum.unlimitedLives:
				result =  RewardTypeEnum.LIVES_UNLIMITED;
				break;
			}
			return result;
		}

		public static RewardTypeEnum GetTypeByMonetizationItemType(string monetizationItemType)
		{
			RewardTypeEnum result = RewardTypeEnum.NONE;
			// All seven piece names map to PIECE. Matching is exact and case-sensitive, and a null
			// string falls through to the NONE default.
			switch (monetizationItemType)
			{
			case "bombPiece":
			case "colorChangePiece":
			case "colorRemovePiece":
			case "horizontalLinePiece":
			case "targetPiece":
			case "verticalLinePiece":
			case "randLinePiece":
				result =  RewardTypeEnum.PIECE;
				break;
			case "moves":
				result =  RewardTypeEnum.MOVES;
				break;
			}
			return result;
		}

		/// <summary>
		/// Only the exact enum member names are accepted, so "fillLives" gives fillLives while
		/// "FillLives" gives none.
		/// </summary>
		public static PaymentDetailTypeEnum GetPaymentDetailTypeByString(string type)
		{
			PaymentDetailTypeEnum result = PaymentDetailTypeEnum.none;
			switch (type)
			{
			case "booster":
				result =  PaymentDetailTypeEnum.booster;
				break;
			case "currencyPremium":
				result =  PaymentDetailTypeEnum.currencyPremium;
				break;
			case "fillLives":
				result =  PaymentDetailTypeEnum.fillLives;
				break;
			case "unlimitedLives":
				result =  PaymentDetailTypeEnum.unlimitedLives;
				break;
			}
			return result;
		}
	}
}
