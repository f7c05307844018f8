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
	readonly HttpListener listener = new HttpListener();

	/// <summary>"127.0.0.1:PORT", the value for WWW.HostMap.</summary>
	public string Address { get; private set; }

	/// <summary>Starts listening on 127.0.0.1:port (0 = a free port).</summary>
	public GameServer(int port)
	{
		LoadData(Path.Combine(AppContext.BaseDirectory, "codes.json"));
		Address = "127.0.0.1:" + (port != 0 ? port : FreePort());
		listener.Prefixes.Add("http://" + Address + "/");
		listener.Start();
		new Thread(Serve) { IsBackground = true }.Start();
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
		using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(file)))
		{
			foreach (JsonElement c in doc.RootElement.GetProperty("codes").EnumerateArray())
			{
				Code code = new Code();
				code.price = c.GetProperty("price").GetInt32();
				code.carid = c.GetProperty("carid").GetInt32();
				codes[c.GetProperty("code").GetString()] = code;
			}
			foreach (JsonElement w in doc.RootElement.GetProperty("forbiddenWords").EnumerateArray())
				forbiddenWords.Add(w.GetString());
		}
	}

	// One request at a time, until the listener is closed.
	void Serve()
	{
		try
		{
			while (true)
				Reply(listener.GetContext());
		}
		catch (Exception)
		{
		}
	}

	// The game sends the fields in the query (its form body holds only token=<device id>, the imei again).
	void Reply(HttpListenerContext ctx)
	{
		try
		{
			string body = Answer(HttpUtility.ParseQueryString(ctx.Request.Url.Query));
			ctx.Response.StatusCode = body == null ? 400 : 200;
			ctx.Response.ContentType = "application/json; charset=utf-8";
			ctx.Response.Close(Encoding.UTF8.GetBytes(body ?? string.Empty), false);
		}
		catch (Exception)
		{
			ctx.Response.Abort();
		}
	}

	/// <summary>The JSON answer for one api.php request, or null for an unknown action.</summary>
	string Answer(NameValueCollection q)
	{
		string imei = q["imei"];
		DateTime now = DateTime.Now;
		Device d;
		bool known = devices.TryGetValue(imei, out d);
		if (!known)
		{
			d = new Device();
			devices[imei] = d;
		}
		switch (q["action"])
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
		Dictionary<string, object> fields = new Dictionary<string, object>();
		for (int i = 0; i < kv.Length; i += 2)
			fields[(string)kv[i]] = kv[i + 1];
		return JsonSerializer.Serialize(fields, new JsonSerializerOptions { Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping });
	}

	public void Dispose()
	{
		listener.Close();
	}
}
