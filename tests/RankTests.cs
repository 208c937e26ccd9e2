using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;
using static Play;

public class RankTests
{
    static int FreePort()
    {
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }

    // Asks for the rank list through SSWRank; null when no callback came within 5 s.
    static string Rank(out string printed)
    {
        string answer = null;
        printed = Launch("wait 0.1");
        SSWRank.ReportScore(3);
        SSWRank.GetRankAndMyIndex(pref2._instance, (ranks, place) => answer = place + ":" + string.Join(",", ranks));
        for (int i = 0; i < 50 && answer == null; i++)
        {
            Thread.Sleep(100);
            printed += Run("wait 0.02");
        }
        return answer;
    }

    // Posts a form of this game to the rank server as a phone would; the answer's text.
    internal static string Post(string call, string pid, string score)
    {
        Dictionary<string, string> fields = new Dictionary<string, string> { { "bundle", SSWRank.bundleIdentifer }, { "scoreType", "score1" }, { "pid", pid } };
        if (score != null) fields["score"] = score;
        using (HttpClient phone = new HttpClient())
        {
            HttpResponseMessage answer = phone.PostAsync(SSWRank.hostaddress + call, new FormUrlEncodedContent(fields)).Result;
            return answer.EnsureSuccessStatusCode().Content.ReadAsStringAsync().Result;
        }
    }

    // Starts a rank server stand-in of its own, points the game at it and, once it answers, has
    // another phone report 5.
    internal static void StartServer()
    {
        string url = "http://127.0.0.1:" + FreePort();
        Task.Run(() => Assembly.Load("RankServer").EntryPoint.Invoke(null, new object[] { new[] { "--urls", url } }));
        HttpClient.DefaultProxy = new WebProxy(url);
        for (int i = 0; i < 100; i++)
        {
            try
            {
                Post("reportScore", "another phone", "5");
                return;
            }
            catch (AggregateException)
            {
                Thread.Sleep(100);
            }
        }
    }

    [Fact]
    public void TheRankListGivesThePlaceAndTheFiveBestScores()
    {
        StartServer();
        Assert.Equal("2:5,3,0,0,0", Rank(out _));
    }

    [Fact]
    public void WithNoRankServerTheErrorIsLoggedAndNoCallbackComes()
    {
        HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + FreePort());
        Assert.Null(Rank(out string printed));
        Assert.Contains("error is :", printed);
    }
}
