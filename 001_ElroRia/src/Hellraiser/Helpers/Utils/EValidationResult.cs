/*
 * Lists validation outcomes, splitting length failures into too short and too long.
 */
namespace ElroRia.Hellraiser.Helpers.Utils
{
 enum EValidationResult
 {
   Valid,
   Invalid,
   TooShort,
   TooLong
 }
}
