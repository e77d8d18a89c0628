// Stands in for System.ServiceProcess.TimeoutException, which ServiceController.WaitForStatus throws
// when the service has not reached the wanted state in time.
namespace System.ServiceProcess
{
    [Serializable]
    public class TimeoutException : SystemException
    {
        public TimeoutException()
        {
        }

        public TimeoutException(string message)
            : base(message)
        {
        }
    }
}
