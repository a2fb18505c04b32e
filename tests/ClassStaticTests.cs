/*
 * xUnit tests that pin ClassStatic's behaviour with fixed inputs, a temporary file and local HTTP
 * listeners standing in for remote servers. FreePort asks the OS for an unused loopback port.
 * ServeOnce starts an HttpListener on it, answers one request on a background task and returns the
 * raw URL that was requested. The IP test awaits that URL to check the query ClassStatic sent.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Xunit;

namespace SeltaBex.Tests
{
    public class ClassStaticTests
    {
        [Fact]
        public void EncryptGivesLowerCaseHexMd5()
        {
            Assert.Equal("e10adc3949ba59abbe56e057f20f883e", ClassStatic.Encrypt("123456"));
        }

        [Fact]
        public void NumberChecksFollowTheirPatterns()
        {
            Assert.True(ClassStatic.IsNumeric("12.5"));
            Assert.False(ClassStatic.IsInt("12.5"));
            Assert.True(ClassStatic.IsNumeric("-42"));
            Assert.True(ClassStatic.IsInt("-42"));
            Assert.False(ClassStatic.IsNumeric("abc"));
            Assert.False(ClassStatic.IsInt("4a"));
            // An empty string, a lone sign, a lone dot and a sign followed by a dot must all fail
            // both checks.
            foreach (string notANumber in new[] { "", "+", "-", ".", "-." })
            {
                Assert.False(ClassStatic.IsNumeric(notANumber));
                Assert.False(ClassStatic.IsInt(notANumber));
            }
        }

        [Fact]
        public void PathPartsSplitOnTheSeparator()
        {
            Assert.Equal("qbj.png", ClassStatic.GetFilenameByPath(@"C:\pics\qbj.png", @"\"));
            // When the path is the separator alone, the input comes back unchanged rather than as
            // an empty name.
            Assert.Equal(@"\", ClassStatic.GetFilenameByPath(@"\", @"\"));
            Assert.Equal("qbj", ClassStatic.GetFilenameFullname("qbj.png"));
            // A name without an extension is returned as it is.
            Assert.Equal("qbj", ClassStatic.GetFilenameFullname("qbj"));
            // The directory keeps its trailing separator.
            Assert.Equal(@"C:\pics\", ClassStatic.GetLastDirectory(@"C:\pics\qbj.png", @"\"));
            Assert.Equal(@"\\", ClassStatic.GetLastDirectory(@"\\", @"\"));
        }

        [Fact]
        public void PictureDataIsTheFileBytes()
        {
            string path = Path.GetTempFileName();
            byte[] bytes = { 0x89, 0x50, 0x4E, 0x47, 0, 255, 7 };
            File.WriteAllBytes(path, bytes);
            try
            {
                Assert.Equal(bytes, ClassStatic.GetPictureData(path));
                // The second read happens while another read handle holds the file open, so
                // GetPictureData must open it in a way that allows this sharing.
                using (File.OpenRead(path)) Assert.Equal(bytes, ClassStatic.GetPictureData(path));
            }
            finally { File.Delete(path); }
        }

        [Fact]
        public void IP4AddressIsOneOfThisHost()
        {
            string ip = ClassStatic.GetIP4Address();
            Assert.Equal(AddressFamily.InterNetwork, IPAddress.Parse(ip).AddressFamily);
            // The address must appear in this host's own DNS entry, so it has to be a local
            // address.
            Assert.Contains(ip, Dns.GetHostEntry(Dns.GetHostName()).AddressList.Select(a => a.ToString()));
        }

        [Fact]
        public void UrlDataIsTheWholeBodyOrEmpty()
        {
            int port = FreePort();
            // The non-ASCII text and the 20000 filler characters make the test fail if the reply
            // is decoded other than as UTF-8, or if only part of the body is read.
            string body = "<html>计分服务 " + new string('x', 20000) + " 完</html>";
            ServeOnce("http://127.0.0.1:" + port + "/", body);
            Assert.Equal(body, ClassStatic.GetUrlData("http://127.0.0.1:" + port + "/page"));
            // No listener runs on this fresh port, so the request fails and the helper must return
            // an empty string instead of throwing.
            Assert.Equal("", ClassStatic.GetUrlData("http://127.0.0.1:" + FreePort() + "/page"));
        }

        [Fact]
        public async Task IPAsksTheScoreServiceWithTheKey()
        {
            int port = FreePort();
            // The prefix uses a wildcard host because a proxied request names the remote host, not
            // 127.0.0.1.
            Task<string> asked = ServeOnce("http://*:" + port + "/", "203.0.113.9");
            IWebProxy saved = WebRequest.DefaultWebProxy;
            // Pointing the process-wide default proxy at the listener routes GetIP's request
            // locally. The finally block restores the old proxy so that later tests are
            // unaffected.
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + port);
            try { Assert.Equal("203.0.113.9", ClassStatic.GetIP()); }
            finally { WebRequest.DefaultWebProxy = saved; }
            // For a proxied request, RawUrl holds the absolute URL, so the host, path and key are
            // all compared.
            Assert.Equal("http://www.score-service.example/ip.php?key=" + ClassStatic.KEY, await asked);
        }

        [Fact]
        public void ValidPrinterFindsAKnownBrandInAnyCase()
        {
            Assert.True(ClassStatic.ValidPrinter("hp laserjet 1020"));
            Assert.True(ClassStatic.ValidPrinter("HP LASERJET 1020"));
            Assert.False(ClassStatic.ValidPrinter("Nameless Device 9"));
            // A brand containing an ampersand must still be recognised.
            Assert.True(ClassStatic.ValidPrinter("G&G Printer"));
        }

        static int FreePort()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        // Answers one request with the body and gives back the URL it was asked for.
        static Task<string> ServeOnce(string prefix, string body)
        {
            var listener = new HttpListener();
            listener.Prefixes.Add(prefix);
            listener.Start();
            return Task.Run(() =>
            {
                // GetContext blocks until the single request arrives. Closing the response marks
                // the end of the body for the client.
                HttpListenerContext context = listener.GetContext();
                byte[] data = Encoding.UTF8.GetBytes(body);
                context.Response.OutputStream.Write(data, 0, data.Length);
                context.Response.Close();
                return context.Request.RawUrl;
            });
        }
    }
}
