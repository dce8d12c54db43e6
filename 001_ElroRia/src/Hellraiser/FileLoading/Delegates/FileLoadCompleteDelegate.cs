/*
 * Declares file loading callbacks; all three receive the file response, and the failure callback
 * also gets the exception.
 */
using ElroRia.Hellraiser.FileLoading.VOs;

namespace ElroRia.Hellraiser.FileLoading.Delegates
{
 public delegate void FileLoadCompleteDelegate(FileResponseVO fileResponseVo);
 public delegate void FileLoadFailedDelegate(FileResponseVO fileResponseVo, System.Exception error);
 public delegate void FileLoadProgressDelegate(FileResponseVO fileResponseVo);
}
