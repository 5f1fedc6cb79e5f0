using System;
using System.Collections.Generic;
using Quanero.Sharable.Common.DataModal;

#pragma warning disable CS1591

namespace Quanero.Sharable.Common.ActorMessage.RequestMessage.DatabaseActor.Authentication
{
    /// <summary>
    /// Carries no fields; the request type alone selects what is asked for.
    /// </summary>
    public class FindAllAuthenticationMessage
    {
    }
}

namespace Quanero.Sharable.Common.ActorMessage.ResponseMessage.DatabaseActor.Authentication
{
    /// <summary>
    /// All stored sign-ins; the list is null on failure.
    /// </summary>
    public class FindAllAuthenticationResponseMessage
    {
        public FindAllAuthenticationResponseMessage(IEnumerable<AuthenticationDetail> authenticationDetailList)
        {
            AuthenticationDetailList = authenticationDetailList;
        }

        /// <summary>
        /// Leaves AuthenticationDetailList null; on the success path Error stays null, so check
        /// Error first.
        /// </summary>
        public FindAllAuthenticationResponseMessage(Exception error)
        {
            Error = error;
        }

        public IEnumerable<AuthenticationDetail> AuthenticationDetailList { get; }
        public Exception Error { get; }
    }
}

namespace Quanero.Sharable.Common.ActorMessage.RequestMessage.DatabaseActor.AutheticationAndUserDetail
{
    public class FindOnlyActiveAuthenticationAndUserDetailRequest
    {
    }
}

namespace Quanero.Sharable.Common.ActorMessage.ResponseMessage.DatabaseActor.AuthenticationAndUserDetail
{
    /// <summary>
    /// The active sign-in and its user; both null when nobody is signed in.
    /// </summary>
    public class FindOnlyActiveAuthenticationAndUserDetailResponse
    {
        /// <summary>
        /// Error also stays null here, which separates "nobody signed in" from a failure.
        /// </summary>
        public FindOnlyActiveAuthenticationAndUserDetailResponse()
        {
        }

        public FindOnlyActiveAuthenticationAndUserDetailResponse(AuthenticationDetail authDetail, UserDetail userDetailData)
        {
            AuthDetail = authDetail;
            UserDetailData = userDetailData;
        }

        /// <summary>
        /// AuthDetail and UserDetailData stay null here too, so a null AuthDetail alone does not
        /// mean nobody is signed in; check Error first.
        /// </summary>
        public FindOnlyActiveAuthenticationAndUserDetailResponse(Exception error)
        {
            Error = error;
        }

        public AuthenticationDetail AuthDetail { get; }
        public UserDetail UserDetailData { get; }
        public Exception Error { get; }
    }
}
