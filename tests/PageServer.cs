using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

/// <summary>
/// Serves the given pages by path on 127.0.0.1 (an absolute URI, as a proxy is asked, is served by its path too)
/// and keeps each request line.
/// </summary>
sealed class PageServer : IDisposable
{
    private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
    public readonly List<string> Requests = new List<string>();

    public PageServer(Dictionary<string, string> pages)
    {
        listener.Start();
        new Thread(() =>
        {
            try
            {
                while (true)
                    using (TcpClient client = listener.AcceptTcpClient())
                    {
                        NetworkStream stream = client.GetStream();
                        StreamReader reader = new StreamReader(stream);
                        string line = reader.ReadLine();
                        while (!string.IsNullOrEmpty(reader.ReadLine())) { }
                        lock (Requests) Requests.Add(line);
                        byte[] content = Encoding.UTF8.GetBytes(pages[new Uri(new Uri(Url("")), line.Split(' ')[1]).AbsolutePath]);
                        byte[] head = Encoding.ASCII.GetBytes("HTTP/1.0 200 OK" +
                            "\r\nContent-Type: text/html; charset=utf-8\r\nContent-Length: " + content.Length + "\r\nConnection: close\r\n\r\n");
                        stream.Write(head, 0, head.Length);
                        stream.Write(content, 0, content.Length);
                    }
            }
            catch (SocketException) { }
            catch (ObjectDisposedException) { }
        }) { IsBackground = true }.Start();
    }

    public int Port { get { return ((IPEndPoint)listener.LocalEndpoint).Port; } }

    public string Url(string path) { return "http://127.0.0.1:" + Port + path; }

    public void Dispose() { listener.Stop(); }
}
