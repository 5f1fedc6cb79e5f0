namespace Quanero.Sync
{
  // The states of the install supervisor: Idle starts a pass at once, Installing remembers that
  // another pass is wanted, WaitingToStartInstallation starts it when the current one finishes.
  public partial class FontInstallSupervisor
  {
    void Idle()
    {
      Receive<StartFontInstallation>(StartInstallation);
    }

    void Installing()
    {
      Receive<StartFontInstallation>(MoveToWaitingToStartInstallation);
      Receive<ResponseInstallFinish>(HandleInstallFinish);
    }

    void WaitingToStartInstallation()
    {
      Receive<StartFontInstallation>(Ignore);
      Receive<ResponseInstallFinish>(HandleInstallFinishWhileWaiting);
    }
  }
}
