// Stand-in for the game's score server (a game's server is not rebuilt): a small HTTP server on
// 127.0.0.1 that the scripts reach through the standard http_proxy setting. It stores submitted
// scores with the day's date in a tab-separated file (date, gamecode, username, mobilenumber,
// score) and answers a day's top five; any other request (the connectivity check) gets an empty 200.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;
using System.Web;

public class ScoreServer
{
    readonly string file;
    readonly TcpListener listener;

    public ScoreServer(int port, string file)
    {
        this.file = file;
        listener = new TcpListener(IPAddress.Loopback, port);
    }

    public static void Main(string[] args)
    {
        var server = new ScoreServer(int.Parse(args[0]), args[1]);
        server.Start();
        Console.WriteLine("score server on 127.0.0.1:" + args[0] + ", scores in " + args[1]);
        Task.Delay(-1).Wait();
    }

    public void Start()
    {
        listener.Start();
        Task.Run(Serve);
    }

    public void Stop() { listener.Stop(); }

    async Task Serve()
    {
        while (true)
        {
            TcpClient client;
            try { client = await listener.AcceptTcpClientAsync(); }
            catch (Exception) { return; }
            using (client)
            using (NetworkStream stream = client.GetStream())
            {
                var reader = new StreamReader(stream, Encoding.ASCII);
                string requestLine = await reader.ReadLineAsync() ?? "";
                while (!string.IsNullOrEmpty(await reader.ReadLineAsync())) { }
                string[] parts = requestLine.Split(' ');
                byte[] body = Encoding.UTF8.GetBytes(parts.Length > 1 ? Answer(new Uri(new Uri("http://localhost/"), parts[1])) : "");
                byte[] head = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Type: text/plain; charset=utf-8\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n");
                await stream.WriteAsync(head);
                await stream.WriteAsync(body);
            }
        }
    }

    static string Day(int daysAgo) { return DateTime.Today.AddDays(-daysAgo).ToString("yyyy-MM-dd"); }

    string Answer(Uri url)
    {
        var query = HttpUtility.ParseQueryString(url.Query);
        switch (url.AbsolutePath.TrimStart('/'))
        {
            case "submitscore.php":
                string[] fields = { Day(0), query["gamecode"], query["username"], query["mobilenumber"], query["score"] };
                lock (this) File.AppendAllText(file, string.Join("\t", fields.Select(f => (f ?? "").Replace('\t', ' '))) + "\n");
                return "1";
            case "todaytopscore.php": return Top(Day(0));
            case "yesterdaytopscore.php": return Top(Day(1));
            default: return "";
        }
    }

    /// <summary>A day's entries, highest score first, at most five, as a JSON list.</summary>
    string Top(string day)
    {
        string[] lines;
        lock (this) lines = File.Exists(file) ? File.ReadAllLines(file) : new string[0];
        var top = lines.Select(l => l.Split('\t')).Where(f => f.Length == 5 && f[0] == day)
            .OrderByDescending(f => long.TryParse(f[4], out long score) ? score : 0).Take(5)
            .Select(f => new Dictionary<string, string> { ["username"] = f[2], ["mobilenumber"] = f[3], ["score"] = f[4] });
        return JsonSerializer.Serialize(top);
    }
}
