/*
 * Offers a TCP-style client whose methods ignore their arguments and return fixed results: an
 * empty string, a timeout message, a null buffer or nothing.
 */
namespace LegacySystem.Net.Sockets
{
    public class TcpClient
    {
        public string Connect(string hostName, int portNumber, int timeoutMilliseconds)
        {
            string returnValue = string.Empty;
            return returnValue;
        }
        public string Send(byte[] data, int timeoutMilliseconds)
        {
            string returnValue = "Operation Timeout";
            return returnValue;
        }
        public byte[] Receive(int maxBufferSize, int timeoutMilliseconds)
        {
            // Callers must check for null before reading the result.
            byte[] returnValue = null;
            return returnValue;
        }
        public void Close()
        {
        }
    }
}
