using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading;
using Xunit;

/// <summary>
/// Starts the site with the README's start command on a free loopback port, and stops it afterwards.
/// </summary>
public sealed class Site : IDisposable
{
    private readonly Process process;

    public Site()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        var port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        var root = AppContext.BaseDirectory;
        while (!File.Exists(Path.Combine(root, "start"))) root = Path.GetDirectoryName(root);
        process = Process.Start(Path.Combine(root, "start"), port.ToString());
        Client = new HttpClient { BaseAddress = new Uri($"http://127.0.0.1:{port}/") };
        for (var deadline = DateTime.Now.AddMinutes(3); !process.HasExited && DateTime.Now < deadline; Thread.Sleep(500))
        {
            try
            {
                if (Client.GetAsync("").Result.IsSuccessStatusCode) return;
            }
            catch (AggregateException) { }
        }
        Dispose();
        throw new Exception("The site did not start.");
    }

    public HttpClient Client { get; }

    public string Get(string path) => Client.GetStringAsync(path).Result;

    public string Post(string path, string form) =>
        Client.PostAsync(path, new StringContent(form, null, "application/x-www-form-urlencoded")).Result.Content.ReadAsStringAsync().Result;

    public void Dispose() => process.Kill(true);
}

[CollectionDefinition("site")]
public class SiteCollection : ICollectionFixture<Site> { }
