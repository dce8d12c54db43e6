namespace ElroRia.Hellraiser.Camera.VOs
{
    /// <summary>
    /// Field of views the vo.
    /// </summary>
    public class AnimatedFoVVO : AAnimationVO
    {
        #region Public Properties

        /// <summary>
        /// Read from the camera when ChangeFoV starts; EndFoV is the target.
        /// </summary>
        public float StartFoV { get; set; }

        public float EndFoV { get; set; }

        #endregion
    }
}
