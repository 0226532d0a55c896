using System;

namespace GALREVAN.Framework.Business
{
    /// <summary>
    /// The user on whose behalf a request runs.
    /// </summary>
    public class RequestUser
    {
        public Guid UserId { get; set; }
    }
}
