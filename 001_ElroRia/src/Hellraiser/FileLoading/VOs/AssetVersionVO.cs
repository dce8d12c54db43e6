/*
 * Value record of one bundle's version hash, size and streaming-assets flag. Equality and hashing
 * use only Version.
 */
using System;

namespace ElroRia.Hellraiser.FileLoading.VOs {
    public class AssetVersionVO : IEquatable<AssetVersionVO> {
        public AssetVersionVO(string version, int size,bool pIsInStreamingAssets) {
            Version = version;
            Size = size;
            isInStreamingAssets = pIsInStreamingAssets;
        }

        public string Version { get; private set; }

        public int Size { get; private set; }

        public bool isInStreamingAssets { get; private set; }

        /// <summary>
        /// The only change possible after construction. It leaves Version untouched, so equality
        /// and hash code stay the same.
        /// </summary>
        public void AddToStreamingAssets() {
            isInStreamingAssets = true;
        }

        /// <summary>
        /// Returns the bare version, which FileDataModel's string concatenation and the comparison
        /// in VersionFileParser.Serialize rely on.
        /// </summary>
        public override string ToString() {
            return Version;
        }

        public bool Equals(AssetVersionVO other) {
            if (ReferenceEquals(null, other)) {
                return false;
            }
            if (ReferenceEquals(this, other)) {
                return true;
            }
            // Size and streaming flag are ignored, so two VOs with the same version but different
            // sizes compare equal.
            return string.Equals(Version, other.Version);
        }

        public override bool Equals(object obj) {
            if (ReferenceEquals(null, obj)) {
                return false;
            }
            if (ReferenceEquals(this, obj)) {
                return true;
            }
            if (obj.GetType() != GetType()) {
                return false;
            }
            return Equals((AssetVersionVO)obj);
        }

        public override int GetHashCode() {
            return (Version != null ? Version.GetHashCode() : 0);
        }

        public static bool operator ==(AssetVersionVO left, AssetVersionVO right) {
            // Static object.Equals handles null on either side before calling the overridden
            // Equals, so two nulls compare equal.
            return Equals(left, right);
        }

        public static bool operator !=(AssetVersionVO left, AssetVersionVO right) {
            return !Equals(left, right);
        }
    }
}
