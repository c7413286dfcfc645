/*
 * Runs the site once for the "site" collection, shared by every test class in it, and gives the
 * tests an HttpClient aimed at it with blocking Get and Post helpers.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading;
using Xunit;

// Starts the site with the README's start command on a free loopback port, and stops it afterwards.
public sealed class Site : IDisposable
{
    private readonly Process process;

    public Site()
    {
        // Port 0 makes the OS choose a free loopback port; the listener is stopped so that the
        // site can bind that port.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        var port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        var root = AppContext.BaseDirectory;
        while (!File.Exists(root + "/start")) root = Path.GetDirectoryName(root);
        process = Process.Start(root + "/start", port.ToString());
        Client.BaseAddress = new Uri($"http://127.0.0.1:{port}/");
        // Polls the root every half second, up to 300 times, and stops early if the process exits.
        // A faulted request counts as not ready instead of throwing.
        for (var tries = 0; !process.HasExited && tries < 300; tries++, Thread.Sleep(500))
            if (Client.GetAsync("").ContinueWith(response => response.IsCompletedSuccessfully && response.Result.IsSuccessStatusCode).Result) return;
        Dispose();
        throw new Exception("The site did not start.");
    }

    public HttpClient Client { get; } = new HttpClient();

    public string Get(string path) => Client.GetStringAsync(path).Result;

    public string Post(string path, string form) =>
        Client.PostAsync(path, new StringContent(form, null, "application/x-www-form-urlencoded")).Result.Content.ReadAsStringAsync().Result;

    public void Dispose() => process.Kill(true);
}

[CollectionDefinition("site")]
public class SiteCollection : ICollectionFixture<Site> { }
