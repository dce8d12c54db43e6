/*
 * Ranks download priority from Low at one to High at three; zero matches no member.
 */
namespace ElroRia.Hellraiser.FileLoading.Enums
{
 public enum EFileDownloadPriority
 {
   Low = 1,
   Medium = 2,  
   High = 3
 }
}
