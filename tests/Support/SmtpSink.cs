// Test support: a local SMTP sink (the aiosmtpd command of Debian's python3-aiosmtpd, Mailbox handler) on
// 127.0.0.1 at a free port; the app setting SMTPPort is pointed at it, and received mails are read from its maildir.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;

namespace zalveRen.Tests.Support
{
    public class SmtpSink : IDisposable
    {
        private readonly Process server;
        private readonly string mailDir;
        private readonly string configuredPort = ConfigurationManager.AppSettings["SMTPPort"];

        public SmtpSink()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            mailDir = Path.Combine(Path.GetTempPath(), "zalveRen-mail-" + Guid.NewGuid().ToString("N"));
            server = Process.Start(new ProcessStartInfo("aiosmtpd",
                "-n -l 127.0.0.1:" + port + " -c aiosmtpd.handlers.Mailbox \"" + mailDir + "\"")
            {
                UseShellExecute = false
            });
            DateTime until = DateTime.Now.AddSeconds(30);
            while (true)
            {
                try
                {
                    using (var client = new TcpClient()) { client.Connect("127.0.0.1", port); break; }
                }
                catch (SocketException)
                {
                    if (server.HasExited || DateTime.Now > until)
                    {
                        Dispose();
                        throw new InvalidOperationException("The SMTP sink did not start on port " + port);
                    }
                    Thread.Sleep(200);
                }
            }
            SetAppSetting("SMTPPort", port.ToString());
        }

        /// <summary>
        /// Every mail received so far: its headers, a blank line and its body (decoded when sent in Base64).
        /// </summary>
        public List<string> Messages()
        {
            string dir = Path.Combine(mailDir, "new");
            return Directory.Exists(dir) ? Directory.GetFiles(dir).Select(f => Decode(File.ReadAllText(f))).ToList() : new List<string>();
        }

        private static string Decode(string mail)
        {
            mail = mail.Replace("\r\n", "\n");
            int split = mail.IndexOf("\n\n", StringComparison.Ordinal);
            if (split < 0 || mail.IndexOf("Content-Transfer-Encoding: base64", 0, split, StringComparison.OrdinalIgnoreCase) < 0)
                return mail;
            return mail.Substring(0, split + 2) + Encoding.UTF8.GetString(Convert.FromBase64String(mail.Substring(split + 2).Trim()));
        }

        public void Dispose()
        {
            SetAppSetting("SMTPPort", configuredPort);
            if (!server.HasExited)
            {
                server.Kill();
                server.WaitForExit(5000);
            }
            if (Directory.Exists(mailDir)) Directory.Delete(mailDir, true);
        }

        // Mono keeps the application's configuration in its config system and builds AppSettings from it
        // on each read, so the value is changed there.
        private static void SetAppSetting(string key, string value)
        {
            var flags = BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance;
            var unused = ConfigurationManager.AppSettings[key];
            object system = typeof(ConfigurationManager).GetField("configSystem", flags).GetValue(null);
            var config = (Configuration)system.GetType().GetField("cfg", flags).GetValue(system);
            config.AppSettings.Settings.Remove(key);
            config.AppSettings.Settings.Add(key, value);
        }
    }
}
