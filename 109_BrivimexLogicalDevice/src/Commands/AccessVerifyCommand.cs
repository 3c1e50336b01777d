using Newtonsoft.Json;
using System.Collections.Generic;
using Brivimex.API;
using Brivimex.AccessControl;

namespace Brivimex.LogicalDevice.Commands
{
    /// <summary>
    /// Arguments.
    /// </summary>
    [Name("verify")]
    public class AccessVerifyArguments : EntityItems<AccessVerifyRequest>
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public AccessVerifyArguments()
            : base()
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public AccessVerifyArguments(AccessVerifyRequest request)
            : base(request)
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public AccessVerifyArguments(IEnumerable<AccessVerifyRequest> requests)
            : base(requests)
        {
        }
    }

    /// <summary>
    /// Response.
    /// </summary>
    [Name("verify")]
    public class AccessVerifyResponse : EntityItems<AccessVerifyResult>
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public AccessVerifyResponse()
            : base()
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public AccessVerifyResponse(AccessVerifyResult result)
            : base(result)
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public AccessVerifyResponse(IEnumerable<AccessVerifyResult> results)
            : base(results)
        {
        }
    }
}
