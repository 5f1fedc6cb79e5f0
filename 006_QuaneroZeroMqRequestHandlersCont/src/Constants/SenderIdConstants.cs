namespace Quanero.ZeroMqRequestHandlers.Contracts.Constants
{
    /// <summary>
    /// Constants for sender identifier values used in ZeroMqRequestWrapper
    /// </summary>
    public static class SenderIdConstants
    {
        /// <summary>
        /// Identifier for InDesign client
        /// </summary>
        public const string InDesign = "indesign";

        /// <summary>
        /// Identifier for InCopy client
        /// </summary>
        public const string InCopy = "incopy";
    }
}
