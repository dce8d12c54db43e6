/*
 * Defines a reward with id, type and amount, plus enums for reward, special shop item, offer and
 * payment detail types.
 */
namespace ElroRia.Hellraiser.Shop.VOs
{
 public interface IRewardVO
 {
    int RewardId { get; }
    RewardTypeEnum RewardType { get; }
    int Amount { get; }
 }

 public enum RewardTypeEnum
 {
    BOOSTER,
    CURRENCY_PREMIUM,
    LIVES_REFILL,
    LIVES_UNLIMITED,
    PIECE,
    MOVES,
    /// <summary>
    /// NONE is last, so the implicit default is BOOSTER, not NONE.
    /// </summary>
    NONE
 }

 public enum SpecialShopItemTypeEnum
 {
    starter, prime, premium ,none
 }

 public enum OfferTypeEnum
 {
    OFFER_DISCOUNT_OFFER, OFFER_END_OF_LEVEL_SALES, primepackage, starterpackage, globaldiscount, none
 }

 public enum PaymentDetailTypeEnum
 {
    currencyPremium, unlimitedLives, booster,fillLives,none
 }
}
