// Stand-in for the cross-promotion ad server, which cannot be had: serves a fixed catalogue and the placeholder images.
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading;
using System.Web;

namespace AdServer
{
	public static class AdServerProgram
	{
		static void Main(string[] args)
		{
			string prefix = args.Length > 0 ? args[0] : "http://127.0.0.1:5080/";
			Start(prefix);
			Console.WriteLine("AdServer listening on " + prefix);
			Thread.Sleep(Timeout.Infinite);
		}

		public static HttpListener Start(string prefix)
		{
			string raw = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "catalogue.json"));
			JsonNode catalogue = JsonNode.Parse(raw.Replace("{host}", prefix.TrimEnd('/')));
			HttpListener listener = new HttpListener();
			listener.Prefixes.Add(prefix);
			listener.Start();
			Thread thread = new Thread(() => Serve(listener, catalogue));
			thread.IsBackground = true;
			thread.Start();
			return listener;
		}

		static void Serve(HttpListener listener, JsonNode catalogue)
		{
			while (listener.IsListening)
			{
				HttpListenerContext context;
				try { context = listener.GetContextAsync().Result; }
				catch (Exception) { return; }
				Handle(context, catalogue);
				context.Response.Close();
			}
		}

		static void Handle(HttpListenerContext context, JsonNode catalogue)
		{
			string path = context.Request.Url.AbsolutePath;
			string gameId = HttpUtility.ParseQueryString(context.Request.Url.Query)["gameId"];
			if (path.StartsWith("/Resources/", StringComparison.Ordinal))
			{
				string file = Path.Combine(AppContext.BaseDirectory, Uri.UnescapeDataString(path.Substring(1)));
				if (!File.Exists(file)) { NotFound(context); return; }
				Send(context, File.ReadAllBytes(file), "image/png");
				return;
			}
			JsonArray games = catalogue["games"].AsArray();
			JsonNode data;
			switch (path.TrimEnd('/'))
			{
				case "/GetSettings":
					data = new JsonObject { ["adRoosterSetting"] = catalogue["settings"].DeepClone() };
					break;
				case "/GetGameById":
					data = null;
					foreach (JsonNode game in games)
						if ((string)game["_id"] == gameId) { data = game.DeepClone(); break; }
					break;
				case "/GetAllGames":
					JsonArray others = new JsonArray();
					foreach (JsonNode game in games)
						if ((string)game["_id"] != gameId) others.Add(game.DeepClone());
					data = others;
					break;
				default:
					NotFound(context);
					return;
			}
			JsonObject answer = new JsonObject { ["data"] = data };
			Send(context, Encoding.UTF8.GetBytes(answer.ToJsonString()), "application/json; charset=utf-8");
		}

		static void Send(HttpListenerContext context, byte[] body, string contentType)
		{
			context.Response.StatusCode = 200;
			context.Response.ContentType = contentType;
			context.Response.ContentLength64 = body.Length;
			context.Response.OutputStream.Write(body, 0, body.Length);
		}

		static void NotFound(HttpListenerContext context)
		{
			context.Response.StatusCode = 404;
		}
	}
}
