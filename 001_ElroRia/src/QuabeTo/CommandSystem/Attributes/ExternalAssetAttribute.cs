using System;

namespace QuabeTo.CommandSystem.Attributes {
    /// <summary>
    /// Attribute to mark a member variable to be an external asset of a parent asset bundle.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class ExternalAssetAttribute : Attribute {
#pragma warning disable 169
        /// <summary>
        /// Holds the requiresBundledAsset constructor argument.
        /// </summary>
        public bool validate;
#pragma warning restore 169

		/// <summary>
		/// The parameterless form sets validate to true.
		/// </summary>
		public ExternalAssetAttribute() : this(true) { }

        public ExternalAssetAttribute(bool requiresBundledAsset) {
            this.validate = requiresBundledAsset;
        }
    }
}
