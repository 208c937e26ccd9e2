// Stand-in for the game's rank server, plain and in memory: each player's best score per bundle
// and score type. It listens on 127.0.0.1:8080 unless --urls (or ASPNETCORE_URLS) says otherwise.
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

WebApplication app = WebApplication.Create(args);
Dictionary<string, Dictionary<string, int>> best = new Dictionary<string, Dictionary<string, int>>();

Dictionary<string, int> Table(IFormCollection form)
{
    string key = form["bundle"] + "\n" + form["scoreType"];
    if (!best.TryGetValue(key, out Dictionary<string, int> table)) best[key] = table = new Dictionary<string, int>();
    return table;
}

app.MapPost("/sswrank/reportScore", async (HttpRequest request) =>
{
    IFormCollection form = await request.ReadFormAsync();
    if (!int.TryParse(form["score"], out int score)) return Results.BadRequest();
    lock (best)
    {
        Dictionary<string, int> table = Table(form);
        string pid = form["pid"];
        if (!table.TryGetValue(pid, out int old) || score > old) table[pid] = score;
    }
    return Results.Text("ok");
});

// [place,s1,s2,s3,s4,s5]: the caller's place (1 = best, 0 = not listed) and the five best scores.
app.MapPost("/sswrank/getRankAndMyIndex", async (HttpRequest request) =>
{
    IFormCollection form = await request.ReadFormAsync();
    lock (best)
    {
        Dictionary<string, int> table = Table(form);
        int place = table.TryGetValue(form["pid"], out int mine) ? table.Values.Count(s => s > mine) + 1 : 0;
        IEnumerable<int> top = table.Values.OrderByDescending(s => s).Concat(new int[5]).Take(5);
        return Results.Text("[" + string.Join(",", top.Prepend(place)) + "]");
    }
});

app.Run(app.Configuration["urls"] ?? "http://127.0.0.1:8080");
