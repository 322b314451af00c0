// Stand-in for the game's ranking server (the CGI that SimpleRanking talks to): HTTP on 127.0.0.1, the port
// from the first argument (default 8080), users and entries kept in memory only. Form posts to /regist (name ->
// userid, pass), and with userid and pass /scoreadd (index, score, time in 1/100 s, sindo, combo, ultracombo,
// playnum, clearnum, usecharaid, syura: the user's entry of that ranking is replaced -> rank, num), /getrank
// (index -> rank, num, score: the value the ranking is ordered by), /infoget (index, from, to -> num, top: one
// line per entry, tab-separated in RankingWindowLine.DataPara order) and /checkresult (-> rankresultok 0).
// Ranks are computed from what was sent: higher score first; shorter time first in the time rankings (2 and the
// even indexes from 4); in ranking 0 (the total rank, whose score is an average of ranks) the smaller first.
// A wrong userid or pass answers 403. Usable in-process: new Server().start(port), stop().
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using System.Web;

namespace RankingServer
{
	public class Server
	{
		static readonly string[] keys = { "score", "time", "sindo", "combo", "ultracombo", "playnum", "clearnum", "usecharaid", "syura" };

		class Entry
		{
			public string user, day;
			public int upnum;
			public int[] v;
		}

		HttpListener listener;
		Dictionary<string, string[]> users = new Dictionary<string, string[]>();	// userid -> pass, name
		Dictionary<int, List<Entry>> rankings = new Dictionary<int, List<Entry>>();

		public static void Main(string[] args)
		{
			int port = args.Length > 0 ? int.Parse(args[0]) : 8080;
			new Server().start(port);
			Console.WriteLine("ranking server on http://127.0.0.1:" + port + " (Ctrl+C stops)");
			Thread.Sleep(Timeout.Infinite);
		}

		public void start(int port)
		{
			listener = new HttpListener();
			listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
			listener.Start();
			Task.Run(loop);
		}

		public void stop()
		{
			listener.Close();
		}

		async Task loop()
		{
			while (true) {
				HttpListenerContext c;
				try {
					c = await listener.GetContextAsync();
				} catch (Exception) {
					return;
				}
				object answer;
				lock (this) {
					answer = handle(c.Request.Url.AbsolutePath.Trim('/'), HttpUtility.ParseQueryString(new StreamReader(c.Request.InputStream).ReadToEnd()));
				}
				if (answer == null) c.Response.StatusCode = 403;
				c.Response.OutputStream.Write(Encoding.UTF8.GetBytes(JsonSerializer.Serialize(answer ?? new { })));
				c.Response.Close();
			}
		}

		object handle(string cmd, NameValueCollection f)
		{
			string[] u;
			if (cmd == "regist") {
				string id = (users.Count + 1).ToString();
				users[id] = new string[] { Guid.NewGuid().ToString("N"), f["name"] };
				return new { userid = id, pass = users[id][0] };
			}
			if (!users.TryGetValue(f["userid"] ?? string.Empty, out u) || u[0] != f["pass"]) return null;
			if (cmd == "checkresult") return new { rankresultok = 0 };
			int index = int.Parse(f["index"]);
			if (!rankings.ContainsKey(index)) rankings[index] = new List<Entry>();
			List<Entry> list = rankings[index];
			Entry mine = list.Find(e => e.user == f["userid"]);
			if (cmd == "scoreadd") {
				if (mine == null) list.Add(mine = new Entry { user = f["userid"] });
				mine.v = keys.Select(k => int.Parse(f[k] ?? "0")).ToArray();
				mine.upnum++;
				mine.day = DateTime.Now.ToString("yyyyMMdd");
			}
			Func<Entry, int> order = e => index == 0 ? e.v[0] : index == 2 || index >= 4 && index % 2 == 0 ? e.v[1] : -e.v[0];
			list = list.OrderBy(order).ToList();
			if (cmd == "infoget") {
				int from = Math.Max(1, int.Parse(f["from"]));
				IEnumerable<Entry> lines = list.Skip(from - 1).Take(int.Parse(f["to"]) - from + 1);
				return new { num = list.Count, top = string.Join("\n", lines.Select(e => string.Join("\t", new object[] { users[e.user][1], e.user, e.day, e.upnum, e.v[0] }.Concat(e.v.Cast<object>())))) };
			}
			return new { rank = mine == null ? 0 : 1 + list.Count(e => order(e) < order(mine)), num = list.Count, score = mine == null ? 0 : Math.Abs(order(mine)) };
		}
	}
}
