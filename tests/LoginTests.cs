using System;
using System.Threading;
using Xunit;

public class LoginTests {
    /// <summary>
    /// Polls every 20 ms, at most 200 times (about 4 s), and returns quietly on timeout so the
    /// following Assert reports it.
    /// </summary>
    static void Until(Func<bool> done) {
        for (int i = 0; i < 200 && !done(); i++) Thread.Sleep(20);
    }

    [Fact]
    public void MenuLogsInAndTheServerSetsTheAdSwitches() {
        Play.Reset();
        var server = GameServer.Start(new[] { "--show", "gdt,youmi" });
        try {
            // A Main scene opened by an earlier test, with no server, left a client that never connected.
            try { WebSocketToSer.Close(); } catch (NullReferenceException) { }
            Program.Open("Main");
            var g = GolbalValue._instance;
            Until(() => Play.Out.ToString().Contains("登录数据返回"));
            Assert.Equal((false, false, true, true), (g.ShowAppxSpot, g.ShowBaitongSpot, g.ShowGdtSpot, g.ShowYoumiSpot));

            WebSocketToSer.SendMsg("{\"type\":\"score\"}");
            Until(() => Play.Out.ToString().Contains("received: {\"type\":\"score\"}"));
            Assert.Contains("received: {\"type\":\"score\"}", Play.Out.ToString());
            WebSocketToSer.Close();
            Until(() => server.WebSocketServices["/"].Sessions.Count == 0);
            Assert.Equal(0, server.WebSocketServices["/"].Sessions.Count);
        } finally {
            server.Stop();
        }
    }
}
