// Plain stand-in for the game's server (not its code): a WebSocket server on ws://127.0.0.1:22581 that
// prints every message it receives and answers a login with the four ad switches: true for those named
// after --show (appx, baitong, gdt, youmi), false for the others.
using System;
using System.Linq;
using System.Text.Json.Nodes;
using System.Threading;
using WebSocketSharp;
using WebSocketSharp.Server;

public class GameServer : WebSocketBehavior {
    static string[] shown = new string[0];

    public static WebSocketServer Start(string[] args) {
        int i = Array.IndexOf(args, "--show");
        shown = i >= 0 && i + 1 < args.Length ? args[i + 1].Split(',') : new string[0];
        var server = new WebSocketServer("ws://127.0.0.1:22581");
        server.AddWebSocketService<GameServer>("/");
        server.Start();
        return server;
    }

    protected override void OnMessage(MessageEventArgs e) {
        Console.WriteLine("received: " + e.Data);
        if (JsonNode.Parse(e.Data)?["type"]?.ToString() != "login") return;
        var answer = new JsonObject { ["type"] = "loginback" };
        foreach (var ad in new[] { "appx", "baitong", "gdt", "youmi" }) answer["show" + ad + "spot"] = shown.Contains(ad);
        Send(answer.ToJsonString());
    }

    public static void Main(string[] args) {
        Start(args);
        Console.WriteLine("game server on ws://127.0.0.1:22581, showing: " + string.Join(",", shown));
        Thread.Sleep(Timeout.Infinite);
    }
}
