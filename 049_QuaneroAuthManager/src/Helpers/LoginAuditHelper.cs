/*
 * Sends login audit events to an audit actor: FireLoginFailed builds a login-failed event from an
 * error code and message and hands it to FireEvent, which wraps any audit event in a
 * SendAuditEvent message and tells the actor.
 */
using Akka.Actor;
using Quanero.Audit.Contracts.Models;
using Quanero.Audit.Services;

namespace Quanero.AuthManager.Helpers
{
    public static class LoginAuditHelper
    {
        /// <summary>
        /// Fires an audit event through the audit actor.
        /// </summary>
        public static void FireEvent(IActorRef auditEventWorker, AuditEvent auditEvent)
        {
            auditEventWorker.Tell(new Audit.Contracts.ActorMessages.AuditActorMessages.SendAuditEvent(auditEvent));
        }

        public static void FireLoginFailed(IActorRef auditEventWorker, string errorCode, string errorMessage)
        {
            FireEvent(auditEventWorker, LoginAuditEventHelper.CreateLoginFailedEvent(errorCode, errorMessage));
        }
    }
}
