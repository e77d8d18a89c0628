// Stands in for the AppModule.InterProcessComm library's IInterProcessConnection: the connection
// BackEnd sends its requests through and reads the service's replies from, one message per call.
namespace AppModule.InterProcessComm
{
    public interface IInterProcessConnection
    {
        /// <summary>Opens the connection to the server end; throws when it cannot be reached.</summary>
        void Connect();

        /// <summary>Reads one whole message; throws when the connection is broken.</summary>
        string Read();

        /// <summary>Writes the text as one message; throws when the connection is broken.</summary>
        void Write(string text);
    }
}
