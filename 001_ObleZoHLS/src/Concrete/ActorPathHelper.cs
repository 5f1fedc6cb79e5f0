using ObleZo.HLS.Abstract;

namespace ObleZo.HLS.Concrete
{
    /// <summary>
    /// Paths for actor selection. The version database actor lives under the launcher's database
    /// supervisor ("DbManagerActor"), whatever the mode's entry actor is called.
    /// </summary>
    public class ActorPathHelper : IActorPathHelper
    {
        public string VersionsDBActor => "/user/*/DbManagerActor/VersionDbActor";
    }
}
