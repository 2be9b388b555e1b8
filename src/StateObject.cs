using System.Linq;
using System.Net.Sockets;
using System.Text;

namespace WpfApp1
{
    // State object for receiving data from remote device.  
    class StateObject
    {
        // Client socket.  
        public Socket workSocket = null;
        // Size of receive buffer.  
        public const int BufferSize = 16000;
        // Receive buffer.  
        public byte[] buffer = new byte[BufferSize];
        // Received data string.  
        public StringBuilder sb = new StringBuilder();
    }

}
