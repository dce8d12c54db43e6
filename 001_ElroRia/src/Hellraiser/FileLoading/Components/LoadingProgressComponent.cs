using System.Collections;
using System.Globalization;
using Core.Localization;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace ElroRia.Hellraiser.FileLoading.Components
{
  /// <summary>
  /// Progress bar and text of a running download, in bytes; shown while progress comes in and
  /// hidden on Hide.
  /// </summary>
  public class LoadingProgressComponent : MonoBehaviour
  {
    [SerializeField]
    private Slider progressBar;

    [SerializeField]
    private TextMeshProUGUI txtProgress;

    /// <summary>
    /// A byte count as the player reads it: bytes below 1 KB, then KB below 1 MB, then MB, in
    /// the current culture's number format.
    /// </summary>
    public static string LocalizeBytes( int pBytes )
    {
      if( pBytes < 1024 )
      {
        return pBytes.ToString( CultureInfo.CurrentCulture ) + " B";
      }

      if( pBytes < 1024 * 1024 )
      {
        return ( pBytes / 1024f ).ToString( "0.0", CultureInfo.CurrentCulture ) + " KB";
      }

      return ( pBytes / ( 1024f * 1024f ) ).ToString( "0.0", CultureInfo.CurrentCulture ) + " MB";
    }

    public void UpdateProgress( int pCurrentBytes, int pTotalBytes )
    {
      gameObject.SetActive( true );
      progressBar.value = (float)pCurrentBytes / pTotalBytes;
      txtProgress.text = Localize.Text( "downloading_assetbundle_text", new Hashtable
      {
        { "{X}", LocalizeBytes( pCurrentBytes ) },
        { "{Y}", LocalizeBytes( pTotalBytes ) },
      } );
    }

    public void Hide()
    {
      gameObject.SetActive( false );
    }
  }
}
