using System;

namespace Quanero.FontIO.Core.Model
{
    /// <summary>
    /// This class represents the result after invoking the API to fetch fonts activation status.
    /// This response consist of struct describing stdout. Error is present in case API produces any error
    /// </summary>
    public class FontsActivationStatusApiResult
    {
        public string FontsStatusInfo { get; }
        public Exception Error { get; set; }

        public FontsActivationStatusApiResult(string fontsStatusInfo)
        {
            FontsStatusInfo = fontsStatusInfo;
        }

        public FontsActivationStatusApiResult(Exception error)
        {
            Error = error;
            // The error constructor sets an empty string rather than null, so callers can test
            // FontsStatusInfo with string checks without a null guard.
            FontsStatusInfo = string.Empty;
        }
    }
}
