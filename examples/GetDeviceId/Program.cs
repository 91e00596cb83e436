using System;
using RensaTor.Common.Base.Hardware;
using RensaTor.DongleCommunicator.API;

/// <summary>
/// Gets the communicator for the port named on the command line, runs GetDeviceId on the dongle
/// and prints its id.
/// </summary>
public static class Program
{
    public static int Main(string[] args)
    {
        RensaTorDongleCommunicator comm;
        CyApiErr err = RensaTorDongleMgr.GetInstance().TryGetRensaTorDongleCommunicator(
            new CyDongleInfo(args[0], CyDongleInfo.RensaTorDongleType.CY5677), out comm);
        if (err.IsNotOk)
        {
            Console.WriteLine("Cannot open {0}: {1}", args[0], err.Message);
            return 1;
        }

        using (comm)
        using (var request = new BelmeRixDongleCmdRequest<BelmeRixEvtGetDeviceIdRsp, string>(null, comm, new BelmeRixCmdGetDeviceId(),
            (sender, result) => Console.WriteLine(result.IsError ? result.Error.Message : "Device id: " + result.Value.DeviceId.Value), args[0]))
        {
            comm.QueueRequest(request);
            request.WaitForCompletion();
        }
        return 0;
    }
}
