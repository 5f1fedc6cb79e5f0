using Newtonsoft.Json;

namespace Quanero.Sharable.Common.DataModal.Analytics.Adobe.Payload
{
    /// <summary>
    /// Represent the Application details
    /// </summary>
    public class AppDetails
    {
        /// <summary>
        /// Every field is set through the constructor or the properties below.
        /// </summary>
        private string _AppName;
        private string _Arch;
        private string _ClientVersion;
        private string _CpuType;
        private string _DeviceID;
        private string _OperatingSystem;
        private string _Platform;
        private string _installationId;

        /// <summary>
        /// Application name
        /// </summary>
        [JsonProperty("appName")]
        public string AppName { get => _AppName; set => _AppName = value; }

        /// <summary>
        /// Client OS architecture
        /// </summary>
        [JsonProperty("arch")]
        public string Arch { get => _Arch; set => _Arch = value; }

        /// <summary>
        /// Client application version
        /// </summary>
        [JsonProperty("clientVersion")]
        public string ClientVersion { get => _ClientVersion; set => _ClientVersion = value; }

        /// <summary>
        /// Represent the cpu type
        /// </summary>
        [JsonProperty("cpuType")]
        public string CpuType { get => _CpuType; set => _CpuType = value; }

        /// <summary>
        /// Unique device id from the client machine
        /// </summary>
        [JsonProperty("deviceID")]
        public string DeviceID { get => _DeviceID; set => _DeviceID = value; }

        /// <summary>
        /// OS details
        /// </summary>
        [JsonProperty("operatingSystem")]
        public string OperatingSystem { get => _OperatingSystem; set => _OperatingSystem = value; }

        /// <summary>
        /// Client OS - Desktop platform
        /// </summary>
        [JsonProperty("platform")]
        public string Platform { get => _Platform; set => _Platform = value; }

        /// <summary>
        /// Represent the unique installation id
        /// </summary>
        [JsonProperty("installationId")]
        public string InstallationId { get => _installationId; set => _installationId = value; }

        /// <summary>
        /// Constructor for initialize all the fields
        /// </summary>
        /// <param name="appName"></param>
        /// <param name="arch"></param>
        /// <param name="version"></param>
        /// <param name="cpuType"></param>
        /// <param name="deviceID"></param>
        /// <param name="os"></param>
        /// <param name="platform"></param>
        /// <param name="installationId"></param>
        public AppDetails(string appName, string arch, string version, string cpuType, string deviceID, string os, string platform, string installationId)
        {
            // The constructor assigns all eight values as given, with no validation, so a null or
            // empty argument is stored as is.
            AppName = appName;
            Arch = arch;
            // The version parameter maps to ClientVersion.
            ClientVersion = version;
            CpuType = cpuType;
            DeviceID = deviceID;
            // The os parameter maps to OperatingSystem.
            OperatingSystem = os;
            Platform = platform;
            // Every instance must be created with all eight arguments, because this constructor is
            // the only one the class has.
            InstallationId = installationId;
        }
    }
}
