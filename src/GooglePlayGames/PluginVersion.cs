namespace GooglePlayGames
{
    /// <summary>
    /// Plugin version.
    /// </summary>
    public class PluginVersion
    {
        /// <summary>
        /// Versions the integer.
        /// </summary>
        public const int VersionInt = 2306;
        /// <summary>
        /// Versions the string.
        /// </summary>
        public const string VersionString = "0.9.02";

        /// <summary>
        /// Gets the minimum version code of gms core to create play games services client successfully.
        /// </summary>
        /// <value>The minimum version code of gms core to create play games services client sucessfully.</value>
        public const long MinGmsCoreVersionCode = 4452000;
    }
}
