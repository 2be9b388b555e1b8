/*
 * Checks that Download.DownloadFile returns false when nothing answers and true once a local
 * HttpListener serves the file, and that the saved file then holds the served bytes.
 */
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using WpfApp1;
using Xunit;

namespace WpfApp1.Tests
{
    public class DownloadTests
    {
        [Fact]
        public void DownloadFile_SavesTheFile_AndSaysWhenItCouldNot()
        {
            // Port 0 lets the system pick a free port, and stopping the probe frees it. The first
            // attempt then meets a closed port, and the server can take that port later.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            string link = "http://127.0.0.1:" + port + "/slide5.png";
            string saved = Path.Combine(Directory.CreateTempSubdirectory().FullName, "slide5.png");

            // Nothing listens yet: the download fails and says so.
            Assert.False(new Download().DownloadFile(link, saved));

            using HttpListener server = new HttpListener();
            server.Prefixes.Add("http://127.0.0.1:" + port + "/");
            server.Start();
            // Serves one request off the test thread and closes the response so the download can
            // complete.
            Task.Run(() =>
            {
                HttpListenerContext context = server.GetContext();
                byte[] body = Encoding.ASCII.GetBytes("png");
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            });

            Assert.True(new Download().DownloadFile(link, saved));
            Assert.Equal("png", File.ReadAllText(saved));
            Directory.Delete(Path.GetDirectoryName(saved), true);
        }
    }
}
