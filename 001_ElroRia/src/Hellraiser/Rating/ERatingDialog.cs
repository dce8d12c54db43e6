/*
 * Lists the rating flow dialogs and the summon dialog kinds, with None first.
 */
namespace ElroRia.Hellraiser.Rating
{
 public enum ERatingDialog
 {
   RatingIntroDialog,
   RatingStoreDialog,
   FeedbackDialog
 }

 public enum ESummonDialog
 {
   None,
   ChaosMerge,
   Promotion,
   Gacha
 }
}
