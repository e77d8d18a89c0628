// Stands in for System.ServiceProcess.ServiceControllerStatus (framework assembly
// System.ServiceProcess, which throws under Mono on Linux): the states of the stand-in service.
namespace System.ServiceProcess
{
    public enum ServiceControllerStatus
    {
        Stopped = 1,
        StartPending = 2,
        StopPending = 3,
        Running = 4,
        ContinuePending = 5,
        PausePending = 6,
        Paused = 7
    }
}
