namespace ObleZo.HLS.Actors.Uninstaller
{
    public partial class MacUninstaller
    {
        /// <summary>
        /// Unloads the launch agent of the plist in the session of every user of the machine.
        /// </summary>
        private void TryUnloadLaunchAgentsForAllUsers(string plistPath)
        {
            foreach (var userName in sysUserInfo.GetAllUsers())
            {
                if (int.TryParse(sysUserInfo.GetUserId(userName), out var uid))
                {
                    TryUnloadLaunchAgent(plistPath, uid);
                }
            }
        }
    }
}
