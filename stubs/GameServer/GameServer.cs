// Stand-in for the game's server (http://racecar.example/api.php). It answers the actions the game's
// GameFacadeManager calls, on 127.0.0.1 only: sign_in, checkuser, savename, monthcard, preferential and
// recvcompensation. State lives in memory, kept per device id (the `imei` query field). Redeem codes and
// forbidden name words come from codes.json beside this assembly. Answers hold only the fields the game reads.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Threading;
using System.Web;

public class GameServer : IDisposable
{
	const int SignInCycle = 7;
	const int MonthCardDays = 30;

	class Device
	{
		public string name = string.Empty;
		public DateTime lastSignIn = DateTime.MinValue;
		public int signInDays;
		public DateTime monthCardEnd = DateTime.MinValue;
		public DateTime preferentialDay = DateTime.MinValue;
		public HashSet<string> usedCodes = new HashSet<string>();
	}

	class Code
	{
		public int price;
		public int carid;
	}

	readonly Dictionary<string, Device> devices = new Dictionary<string, Device>();
	readonly Dictionary<string, Code> codes = new Dictionary<string, Code>();
	readonly List<string> forbiddenWords = new List<string>();
	readonly object stateLock = new object();
	HttpListener listener;
	Thread thread;

	public int Port { get; private set; }

	/// <summary>"127.0.0.1:PORT", the value for WWW.HostMap.</summary>
	public string Address
	{
		get { return "127.0.0.1:" + Port; }
	}

	/// <summary>Starts listening on 127.0.0.1:port (0 = a free port). dataFile defaults to codes.json beside this assembly.</summary>
	public GameServer(int port = 0, string dataFile = null)
	{
		LoadData(dataFile ?? Path.Combine(AppContext.BaseDirectory, "codes.json"));
		for (int attempt = 0; ; attempt++)
		{
			int p = port != 0 ? port : FreePort();
			HttpListener l = new HttpListener();
			l.Prefixes.Add("http://127.0.0.1:" + p + "/");
			try
			{
				l.Start();
			}
			catch (HttpListenerException)
			{
				l.Close();
				if (port != 0 || attempt >= 5)
					throw;
				continue;
			}
			listener = l;
			Port = p;
			break;
		}
		thread = new Thread(Serve) { IsBackground = true, Name = "GameServer" };
		thread.Start();
	}

	static int FreePort()
	{
		TcpListener t = new TcpListener(IPAddress.Loopback, 0);
		t.Start();
		int p = ((IPEndPoint)t.LocalEndpoint).Port;
		t.Stop();
		return p;
	}

	void LoadData(string file)
	{
		if (!File.Exists(file))
			return;
		using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(file)))
		{
			JsonElement el;
			if (doc.RootElement.TryGetProperty("codes", out el))
			{
				foreach (JsonElement c in el.EnumerateArray())
				{
					Code code = new Code();
					code.price = c.GetProperty("price").GetInt32();
					code.carid = c.GetProperty("carid").GetInt32();
					codes[c.GetProperty("code").GetString()] = code;
				}
			}
			if (doc.RootElement.TryGetProperty("forbiddenWords", out el))
			{
				foreach (JsonElement w in el.EnumerateArray())
					forbiddenWords.Add(w.GetString());
			}
		}
	}

	void Serve()
	{
		while (true)
		{
			HttpListenerContext ctx;
			try
			{
				ctx = listener.GetContext();
			}
			catch (Exception)
			{
				return; // stopped
			}
			ThreadPool.QueueUserWorkItem(_ => Reply(ctx));
		}
	}

	void Reply(HttpListenerContext ctx)
	{
		try
		{
			int status = 200;
			string body;
			if (ctx.Request.Url.AbsolutePath != "/api.php")
			{
				status = 404;
				body = string.Empty;
			}
			else
			{
				// The game sends the fields in the query; the form body holds only token=<device id>.
				NameValueCollection q = HttpUtility.ParseQueryString(ctx.Request.Url.Query);
				if (ctx.Request.HasEntityBody)
				{
					using (StreamReader r = new StreamReader(ctx.Request.InputStream, Encoding.UTF8))
					{
						NameValueCollection form = HttpUtility.ParseQueryString(r.ReadToEnd());
						foreach (string k in form.AllKeys)
							if (k != null && q[k] == null)
								q[k] = form[k];
					}
				}
				body = Answer(q["action"], q);
				if (body == null)
				{
					status = 400;
					body = string.Empty;
				}
			}
			byte[] bytes = Encoding.UTF8.GetBytes(body);
			ctx.Response.StatusCode = status;
			ctx.Response.ContentType = "application/json; charset=utf-8";
			ctx.Response.ContentLength64 = bytes.Length;
			ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
			ctx.Response.Close();
		}
		catch (Exception)
		{
			try { ctx.Response.Abort(); } catch (Exception) { }
		}
	}

	/// <summary>The JSON answer for one api.php request, or null for an unknown action or a missing device id.</summary>
	string Answer(string action, NameValueCollection q)
	{
		string imei = q["imei"] ?? q["token"];
		if (string.IsNullOrEmpty(imei) || action == null)
			return null;
		DateTime now = DateTime.Now;
		lock (stateLock)
		{
			bool known = devices.ContainsKey(imei);
			Device d;
			if (!devices.TryGetValue(imei, out d))
			{
				d = new Device();
				devices[imei] = d;
			}
			switch (action)
			{
				case "sign_in":
					return SignIn(d, now);
				case "checkuser":
					return Json("name", d.name);
				case "savename":
					return SaveName(d, q["name"]);
				case "monthcard":
					return MonthCard(d, known, q["check"] == "1", now);
				case "preferential":
					return Preferential(d, q["sure"] == "1", now);
				case "recvcompensation":
					return Redeem(d, q["code"]);
			}
		}
		return null;
	}

	// result "0" + days (1..7, the day of the sign-in cycle) on the first call of a calendar day;
	// result "1" + the same day when already signed today.
	string SignIn(Device d, DateTime now)
	{
		if (d.lastSignIn == now.Date)
			return Json("result", "1", "days", (d.signInDays - 1) % SignInCycle + 1);
		d.lastSignIn = now.Date;
		d.signInDays++;
		return Json("result", "0", "days", (d.signInDays - 1) % SignInCycle + 1);
	}

	// result "0" saved; "1" illegal (a forbidden word, or a character other than a letter, digit or '_'); "2" empty.
	string SaveName(Device d, string name)
	{
		name = name == null ? string.Empty : name.Trim();
		if (name.Length == 0)
			return Json("result", "2");
		foreach (char ch in name)
		{
			if (!char.IsLetterOrDigit(ch) && ch != '_')
				return Json("result", "1");
		}
		foreach (string w in forbiddenWords)
		{
			if (name.IndexOf(w, StringComparison.OrdinalIgnoreCase) >= 0)
				return Json("result", "1");
		}
		d.name = name;
		return Json("result", "0");
	}

	// check=0: "0" no record of this device, "1" no month card (or it ran out), "2" card valid.
	// check=1 (a card was bought): "3" a new card runs from today, "4" the valid card is extended.
	string MonthCard(Device d, bool known, bool buy, DateTime now)
	{
		bool valid = d.monthCardEnd > now;
		if (!buy)
			return Json("result", !known ? "0" : valid ? "2" : "1");
		if (valid)
		{
			d.monthCardEnd = d.monthCardEnd.AddDays(MonthCardDays);
			return Json("result", "4");
		}
		d.monthCardEnd = now.Date.AddDays(MonthCardDays);
		return Json("result", "3");
	}

	// sure=0: "0" today's special is already taken, "1" it is still open.
	// sure=1 (claim it): "0" claimed now, "1" already taken today.
	string Preferential(Device d, bool claim, DateTime now)
	{
		bool taken = d.preferentialDay == now.Date;
		if (!claim)
			return Json("result", taken ? "0" : "1");
		if (taken)
			return Json("result", "1");
		d.preferentialDay = now.Date;
		return Json("result", "0");
	}

	// "0" + price (thousands of coins) + carid (0 = no car) + errmsg (shown as is); "1" + errmsg for an
	// unknown code or one this device has used.
	string Redeem(Device d, string code)
	{
		code = code == null ? string.Empty : code.Trim();
		Code c;
		if (!codes.TryGetValue(code, out c))
			return Json("result", "1", "errmsg", "兑换码错误");
		if (!d.usedCodes.Add(code))
			return Json("result", "1", "errmsg", "此码已兑换完");
		return Json("result", "0", "price", c.price, "carid", c.carid, "errmsg", "成功领取");
	}

	static string Json(params object[] kv)
	{
		using (MemoryStream ms = new MemoryStream())
		{
			using (Utf8JsonWriter w = new Utf8JsonWriter(ms, new JsonWriterOptions { Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping }))
			{
				w.WriteStartObject();
				for (int i = 0; i < kv.Length; i += 2)
				{
					if (kv[i + 1] is int)
						w.WriteNumber((string)kv[i], (int)kv[i + 1]);
					else
						w.WriteString((string)kv[i], (string)kv[i + 1]);
				}
				w.WriteEndObject();
			}
			return Encoding.UTF8.GetString(ms.ToArray());
		}
	}

	public void Dispose()
	{
		if (listener == null)
			return;
		HttpListener l = listener;
		listener = null;
		try { l.Stop(); l.Close(); } catch (Exception) { }
	}
}
