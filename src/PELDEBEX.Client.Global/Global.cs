using PELDEBEX.ServerCluster.License;

namespace PELDEBEX.Client.Global
{
    public static class Global
    {
        /// <summary>
        /// Whether the licence lets this client use feature.
        /// </summary>
        public static bool IsEnabled(ClientFeatureType feature)
        {
            return LicenseServer.IsLicensed(feature);
        }
    }
}
