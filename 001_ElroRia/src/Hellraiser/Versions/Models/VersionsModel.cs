/*
 * Holds the client, asset, balancing and server version strings and formats them for display.
 * SetServerVersion replaces all server fields at once, and setting AssetsVersion also writes the
 * value to the account preferences. GetOptionsDialogVersion builds the short line shown in the
 * options dialog. The static FullVersionInfo builds a longer multi-line report that adds the asset
 * URL, the language file version and the core module versions.
 */
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.FileLoading.Models;
using ElroRia.Hellraiser.Versions.VOs;
using ElroRia.RockyCore.Preferences.Enums;
using ElroRia.RockyCore.Preferences.Model;
using System;
using UnityEngine;
using Object = System.Object;
using ElroRia.Hellraiser.Localization.Models;
using Core.Localization;

namespace ElroRia.Hellraiser.Versions.Models
{
    /// <summary>
    /// Model to save Versions
    /// </summary>
    public class VersionsModel
    {
        private string assetVersion = null;
        public string CurrentServerVersions
        {
            // Until SetServerVersion is called every server field is an empty string, so this
            // returns " | "; after SetServerVersion("a", "b", ...) it returns "a | b".
            get { return string.Format("{0} | {1}", serverVersionVO.ServerVersion, serverVersionVO.ServerCoreVersion); }
        }
        private ServerVersionVO serverVersionVO = new ServerVersionVO(string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
        public void SetServerVersion(string serverVersion, string serverCoreVersion, string serverBalancingVersion, string serverBalancingDate, string sharedBalancingVersion, string sharedBalancingDate)
        {
            this.serverVersionVO = new ServerVersionVO(serverVersion, serverCoreVersion, serverBalancingVersion, serverBalancingDate, sharedBalancingVersion, sharedBalancingDate);
        }
        public string CurrentClientVersion
        {
            // With the constants MAJOR 1, MINOR 0 and PATCH 1, this yields "1.0.1".
            get { return String.Format("{0}.{1}.{2}", ClientVersionVO.MAJOR, ClientVersionVO.MINOR, ClientVersionVO.PATCH); }
        }
        public string BalancingSharedXMLVersion { get; set; }
        public string BalancingSharedXMLDate { get; set; }
        public string AssetsVersion
        {
            get
            {
                return assetVersion;
            }
            set
            {
                assetVersion = value;
                // Assignment does more than write a field: it also stores the value under
                // EPreferenceKey.AssetVersion through the account preference model fetched from
                // Things, with the sync flag set to true.
                Things.Get<IAccountPreferenceModel>().SetStringWithSync(EPreferenceKey.AssetVersion, value, true);
            }
        }
        public string GetOptionsDialogVersion()
        {
            const string versionsPattern = "{0} / {1} / {2} / {3}";
            // String.Format writes null arguments as empty text, so before any asset, balancing or
            // server version is set the result reads "1.0.1 /  /  / ".
            return String.Format(versionsPattern, CurrentClientVersion, AssetsVersion, BalancingSharedXMLVersion, serverVersionVO.ServerVersion);
        }

        public static string FullVersionInfo(VersionsModel versionModel, FileDataModel fileModel)
        {
            string commitLink = string.Empty;

            // Argument 0 is placed directly after the client code version on the Code line, while
            // arguments 1 onward follow the order in which they appear in the template.
            string VersionInfo =
                "<b>Versions</b> (unfold me):\n" +
                "<b>Client Versions:</b>\n" +
                "   Code: {1}{0}\n" +
                "   Assets: {2}\n" +
                "   Asset URL: {3}\n" +
                "   Balancing Shared: {4} ({5})\n" +
                "   Language File: {6} ({7})\n" +
                "\n<b>Server Versions:</b>\n" +
                "   Code: {8}\n" +
                "   Balancing Shared: {9} ({10})\n" +
                "   Balancing Server: {11} ({12})\n" +
                "\n<b>Core modules:<b>\n" +
                "   androidnative-unity: {13}\n" +
                "   commons-unity: {14}\n" +
                "   nanigans-unity: {15}\n" +
                "   network-unity: {16}\n" +
                "   payment-unity: {17}\n" +
                "   pushnotifications-unity: {18}\n" +
                "   SimpleLoca: {19}\n" +
                "   tracking-unity: {20}";

            // The server Code line uses CurrentServerVersions, so it shows the server and core
            // versions together; shared balancing fills placeholders 9 and 10, and server
            // balancing fills 11 and 12.
            return string.Format(VersionInfo, commitLink, versionModel.CurrentClientVersion, versionModel.AssetsVersion, fileModel.BaseAssetPath, versionModel.BalancingSharedXMLVersion, versionModel.BalancingSharedXMLDate, Localize.LoadedVersion.Version, Localize.LoadedVersion.DeployTime, versionModel.CurrentServerVersions, versionModel.serverVersionVO.BalancingSharedXmlVersion, versionModel.serverVersionVO.BalancingSharedXmlDate, versionModel.serverVersionVO.BalancingServerXmlVersion, versionModel.serverVersionVO.BalancingServerXmlDate, global::Core.AndroidNative.CoreAndroidNativeAPIModule.Version, global::Core.CommonsModule.Version, global::Core.Nanigans.CoreNanigansModule.Version, global::Core.Net.CoreNetworkModule.Version, global::Core.Payment.CorePaymentModule.Version, global::Core.PushNotifications.CoreNotificationsModule.Version, "1.2.0-Supersonic-SNAPSHOT", global::Core.Tracking.CoreTrackingModule.Version);
        }
    }
}
