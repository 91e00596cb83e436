using System;
using RensaTor.Common.Base;

namespace RensaTor.DongleCommunicator.API
{
    /// <summary>
    /// Error returned by the dongle communicator API.
    /// </summary>
    public class CyApiErr : CyErr
    {
        public CyApiErr(int errId, string msg)
            : base(errId, msg)
        { }

        public CyApiErr(Exception e)
            : base(e)
        { }
    }
}
