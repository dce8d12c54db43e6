/*
 * A data holder describing a UI prefab: the name given to its clone, the Resources path it is
 * loaded from, and its layer.
 */
using ElroRia.RockyCore.UserInterfaces.Enums;

namespace ElroRia.RockyCore.UserInterfaces.VOs
{
    public class UIAssetDescriptionVO
    {
        #region Constructor
        /// <summary>
        /// Leaves layer at the enum's default value.
        /// </summary>
        public UIAssetDescriptionVO(string name, string path)
        {
            this.name = name;
            this.path = path;
        }
        public UIAssetDescriptionVO(string name, string path, ELayerName layer)
        {
            this.name = name;
            this.path = path;
            this.layer = layer;
        }
        #endregion

        #region "Public Properties
        public string name { get; set; }

        public string path { get; set; }

        public ELayerName layer { get; set; }
        #endregion
    }
}
