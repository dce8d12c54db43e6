#region using directives

using ElroRia.Hellraiser.FileLoading.Delegates;
using ElroRia.Hellraiser.FileLoading.VOs;
using strange.extensions.signal.impl;

#endregion


namespace ElroRia.Hellraiser.FileLoading.Commands
{
  /// <summary>Dispatch the <see cref="FileRequestSignal" /> to let the client know</summary>
  ///  <b>Payload:</b> <i><color=lightblue>YourFile</color></i> |
  ///  <i><color=lime>DownloadProgress</color></i> |
  ///  <i><color=red>YourFile</color>,<color=orange>Exception</color></i>

  public class FileRequestSignal : Signal<FileRequestVO, FileLoadProgressDelegate, FileLoadCompleteDelegate, FileLoadFailedDelegate>
  {

  }
}
