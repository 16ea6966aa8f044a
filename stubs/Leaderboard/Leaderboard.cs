// Stand-in for the game's online leaderboard server: an HTTP server that stores every name and
// score it is sent and answers the board best first, one "name|score" a line.
//   GET /add/NAME/SCORE   stores an entry     GET /list   the board
// Usage: Leaderboard [ADDRESS]   (default http://127.0.0.1:5000/)
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;

public static class Leaderboard
{
    public static void Main(string[] args)
    {
        string address = args.Length > 0 ? args[0] : "http://127.0.0.1:5000/";
        Serve(address);
        Console.WriteLine("Leaderboard on " + address);
        Thread.Sleep(Timeout.Infinite);
    }

    public static HttpListener Serve(string address)
    {
        List<(string name, int score)> board = new List<(string name, int score)>();
        HttpListener listener = new HttpListener();
        listener.Prefixes.Add(address);
        listener.Start();
        new Thread(() =>
        {
            while (listener.IsListening)
            {
                try { Answer(listener.GetContext(), board); }
                catch (Exception e) when (e is HttpListenerException || e is ObjectDisposedException) { }
            }
        }) { IsBackground = true }.Start();
        return listener;
    }

    static void Answer(HttpListenerContext context, List<(string name, int score)> board)
    {
        string[] parts = context.Request.Url.AbsolutePath.Trim('/').Split('/');
        if (parts.Length == 3 && parts[0] == "add" && int.TryParse(parts[2], out int score))
            board.Add((Uri.UnescapeDataString(parts[1]), score));
        else if (parts[0] != "list")
            context.Response.StatusCode = 404;
        byte[] body = Encoding.UTF8.GetBytes(string.Concat(board.OrderByDescending(e => e.score).Select(e => e.name + "|" + e.score + "\n")));
        context.Response.OutputStream.Write(body, 0, body.Length);
        context.Response.Close();
    }
}
