/*
 * Holds fixed user-facing status strings for updating: a progress heading, a notice for a slow or
 * failed update, and an in-progress message.
 */
namespace Quanero.UninstallerUI
{
    public static class UpdaterConstants
    {
        public const string UpdatingStateText = "Updating your Vallania app...";
        public const string UpdateFailedStateText = "Update Taking Longer Than Expected Please Wait or Exit.";
        public const string UpdateInProgressStateText = "We are updating the app for you.";
    }
}
