/*
 * Reply carrying every user found, or the failure. Each constructor sets exactly one property and
 * leaves the other null, so a caller needs to check Error before enumerating UserDetailList, which
 * is stored as given.
 */
using System;
using System.Collections.Generic;
using Quanero.Sharable.Common.DataModal;

#pragma warning disable CS1591

namespace Quanero.Database.Actor.Message
{
    /// <summary>
    /// Response message from DB actor
    /// </summary>
    public struct FindAllUserResponseMessage
    {
        public FindAllUserResponseMessage(Exception error)
        {
            UserDetailList = null;
            Error = error;
        }

        public FindAllUserResponseMessage(IEnumerable<UserDetail> userDetailList)
        {
            Error = null;
            UserDetailList = userDetailList;
        }

        public IEnumerable<UserDetail> UserDetailList { get; }
        public Exception Error { get; }
    }
}
