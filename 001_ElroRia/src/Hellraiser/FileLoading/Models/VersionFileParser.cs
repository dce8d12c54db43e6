/*
 * Reads and writes the bundle version text, one bundle per line in the form
 * "name_hash;size;inStreamingAssets". Deserialize splits the text on newlines and hands each line
 * to DeserializeLine. That method uses DissectFileName to split name from hash, then fills the
 * plain-name version map and the hashed-to-plain name map together. Serialize walks a version map
 * keyed by hashed names, realigns each entry's version with the hash in its key, and writes the
 * same line format back.
 */
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using ElroRia.Hellraiser.FileLoading.VOs;
using ElroRia.SimpleLogger;

namespace ElroRia.Hellraiser.FileLoading.Models {
    public class VersionFileParser {
        /// <summary>
        /// Group 1 is the name (letters, digits, underscore, slash, hyphen) and group 2 is a
        /// 32-character lowercase alphanumeric hash. Only the start is anchored, so trailing text
        /// such as a carriage return still matches.
        /// </summary>
        private readonly Regex versionLineMatcher = new Regex("^([\\/\\w-]+)_([a-z0-9]{32})");

        /// <summary>
        /// Stops at the first bad line and returns false, leaving the earlier lines in both maps;
        /// FileDataModel discards them in that case. Empty lines, including the one after a
        /// trailing newline, are skipped.
        /// </summary>
        public bool Deserialize(string data, Dictionary<string, AssetVersionVO> versions, Dictionary<string, string> hashedToUnhashedFileNames) {
            var lines = data.Split('\n');
            foreach (var line in lines) {
                if (!DeserializeLine(versions, hashedToUnhashedFileNames, line)) {
                    return false;
                }
            }
            return true;
        }

        private bool DeserializeLine(Dictionary<string, AssetVersionVO> versions, Dictionary<string, string> hashedToUnhashedFileNames, string line) {
            if (string.IsNullOrEmpty(line)) {
                return true;
            }
            string fileName;
            string version;
            int size = 0;
            bool isInStreamingAssets = false;
            // Size and flag are optional. A missing or unparsable field leaves 0 or false, so
            // "ui/menu_H" alone is a valid line.
            string[] data = line.Split(';');
            string fileNameWithHash = data[0];
            if (!DissectFileName(fileNameWithHash, out fileName, out version)) {
                return false;
            }
            if (data.Length > 1) {
                int.TryParse(data[1], out size);
            }
            if (data.Length > 2) {
                bool.TryParse(data[2], out isInStreamingAssets);
            }

            // Dictionary.Add throws ArgumentException on a repeated name, and nothing in this
            // class catches it.
            versions.Add(fileName, new AssetVersionVO(version, size, isInStreamingAssets));
            // Trimmed so that a trailing carriage return from CRLF text does not become part of
            // the key.
            hashedToUnhashedFileNames.Add(fileNameWithHash.Trim(), fileName);
            return true;
        }

        private bool DissectFileName(string fileNameWithHash, out string fileName, out string version) {
            MatchCollection matches = versionLineMatcher.Matches(fileNameWithHash);
            if (matches.Count > 0) {
                Match match = matches[0];
                if (match.Groups.Count > 2) {
                    version = matches[0].Groups[2].ToString();
                }
                else {
                    LoggerUtil.LogError(
                        LoggerTags.FILES, "Can't parse version file. The line '" + fileNameWithHash +
                                          "' doesn't contain a second regex group! It only has " +
                                          match.Groups.Count + " groups.");
                    fileName = string.Empty;
                    version = string.Empty;
                    return false;
                }
            } else {
                LoggerUtil.LogError(
                    LoggerTags.FILES,
                    "Can't parse version file. The line '" + fileNameWithHash + "' doesn't match the version line format! Expected is '" + versionLineMatcher + "'.");
                fileName = string.Empty;
                version = string.Empty;
                return false;
            }

            // The name ends at the last underscore, which after a match is the one before the
            // hash. For example, "a_b/c_H" gives "a_b/c".
            fileName = fileNameWithHash.Substring(0, fileNameWithHash.LastIndexOf('_'));
            return true;
        }

        public string Serialize(Dictionary<string, AssetVersionVO> currentVersions) {
            StringBuilder stringBuilder = new StringBuilder();
            // Iterates over a copy because entries are replaced inside the loop, which would
            // invalidate an enumerator over the dictionary itself.
            foreach (KeyValuePair<string, AssetVersionVO> pair in new List<KeyValuePair<string, AssetVersionVO>>(currentVersions)) {
                string fileName;
                string version;
                DissectFileName(pair.Key, out fileName, out version);
                string toString = currentVersions[pair.Key].ToString();
                // Keys must be in hashed form. The hash taken from the key wins over the stored
                // version, and size and streaming flag are kept.
                if (toString!=version) {
                    currentVersions[pair.Key] = new AssetVersionVO(version, pair.Value.Size, pair.Value.isInStreamingAssets);
                }
                // The bool is written as True or False, which bool.TryParse reads back on
                // deserialize.
                stringBuilder.AppendLine(pair.Key + ";" + pair.Value.Size + ";"+pair.Value.isInStreamingAssets);
            }
            return stringBuilder.ToString();
        }
    }
}
