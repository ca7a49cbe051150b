/*
 * Stand-in for the HTML rendering engine program: the separate program that the library starts
 * from its install folder (HtmlToPdfOptions.ChromiumEnginePath) and that can't be had here. This
 * one renders with Debian's headless Chromium (package chromium), driven over the DevTools pipe.
 *
 * Call, as ProcessRunner starts it: html-engine FOLDER REQUEST OUTPUT STATS
 *   FOLDER/REQUEST  the JSON request that ApiClient.BuildRequestJson wrote; each field is read under
 *                   the key the library writes it with (its numbered lookup: "_" and the digits)
 *   FOLDER/OUTPUT   written here: the PDF
 *   FOLDER/STATS    written here: the statistics that ApiClient.ReadStatistics reads back (page
 *                   title, keywords, description, content size, page size, scale, console messages)
 * Exit code 0 on success; on failure the error text goes into the statistics file and the code is 1.
 */
using System.Diagnostics;
using System.Text;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;

static class Engine
{
	static JsonObject request;

	/// <summary>The library's placeholder for a numbered string: "_" and the key's digits.</summary>
	static string Key(long k) => "_" + Math.Abs(k);

	static T Get<T>(long k, T fallback)
	{
		JsonNode node = request[Key(k)];
		return node == null ? fallback : node.GetValue<T>();
	}

	static int Main(string[] args)
	{
		string folder = Path.GetFullPath(args[0]);
		JsonObject stats;
		int code = 0;
		try
		{
			request = JsonNode.Parse(File.ReadAllText(Path.Combine(folder, args[1]))).AsObject();
			stats = Render(folder, out byte[] pdf);
			File.WriteAllBytes(Path.Combine(folder, args[2]), pdf);
		}
		catch (Exception e)
		{
			stats = new JsonObject { [Key(-1029327379)] = e.Message };
			code = 1;
		}
		File.WriteAllText(Path.Combine(folder, args[3]), stats.ToJsonString());
		return code;
	}

	static JsonObject Render(string folder, out byte[] pdf)
	{
		string pageUrl = Get<string>(-1029337970, null);
		string baseUrl = Get<string>(-1029337984, null);
		if (pageUrl == null)
		{
			// An HTML string is loaded from a file beside the request, with the base URL as <base>.
			string html = Get(-1029337967, "");
			if (!string.IsNullOrEmpty(baseUrl))
			{
				string tag = "<base href=\"" + baseUrl.Replace("\"", "&quot;") + "\">";
				Match head = Regex.Match(html, "<head(\\s[^>]*)?>", RegexOptions.IgnoreCase);
				html = head.Success ? html.Insert(head.Index + head.Length, tag) : tag + html;
			}
			string path = Path.Combine(folder, "page.html");
			File.WriteAllText(path, html);
			pageUrl = new Uri(path).AbsoluteUri;
		}

		// Credentials in the URL answer the server's authentication challenge; Chromium is given
		// the URL without them. Proxy credentials come as "user:password".
		string[] login = null, proxyLogin = null;
		Uri uri = new Uri(pageUrl);
		if (uri.UserInfo.Length > 0)
		{
			login = Array.ConvertAll(uri.UserInfo.Split(':', 2), Uri.UnescapeDataString);
			pageUrl = new UriBuilder(uri) { UserName = "", Password = "" }.Uri.AbsoluteUri;
		}
		string proxy = Get<string>(-1029339103, null), proxyUser = Get<string>(-1029339051, null);
		if (!string.IsNullOrEmpty(proxyUser))
		{
			proxyLogin = proxyUser.Split(':', 2);
		}

		List<string> flags = new List<string> { "--headless", "--no-sandbox", "--disable-gpu", "--remote-debugging-pipe",
			"--user-data-dir=" + Path.Combine(folder, "profile"), "--no-first-run", "--no-default-browser-check",
			"--disable-background-networking", "--disable-component-update", "--disable-sync", "--disable-extensions",
			"--disable-default-apps", "--no-pings", "--disable-domain-reliability", "--disable-client-side-phishing-detection",
			"--metrics-recording-only", "--disable-component-extensions-with-background-pages", "--disable-breakpad",
			"--password-store=basic", "--hide-scrollbars", "--disable-features=Translate,MediaRouter,OptimizationHints" };
		if (!string.IsNullOrEmpty(proxy))
		{
			flags.Add("--proxy-server=" + proxy);
		}
		// Local files not allowed: every file:// resource but the page's own file is refused.
		bool localFiles = Get(-1029338253, false);
		string pagePath = uri.IsFile ? uri.LocalPath : null;
		if (localFiles)
		{
			flags.Add("--allow-file-access-from-files");
		}

		// The HTTP cache as the request's cache mode names it (ApiClient.GetSourceName of the
		// HttpCache option): none, only for the page's own host (other hosts' resources are asked
		// for again), or all.
		string cache = Get<string>(-1029327174, null);
		string ownHost = cache == Key(-1029337740) ? new Uri(Get<string>(-1029337970, null) != null ? pageUrl : string.IsNullOrEmpty(baseUrl) ? "file:///" : baseUrl).Host : null;

		using Browser browser = new Browser(flags);
		TaskCompletionSource<bool> loaded = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
		JsonArray log = new JsonArray();
		browser.Event += message =>
		{
			JsonNode p = message["params"];
			switch ((string)message["method"])
			{
				case "Page.loadEventFired":
					loaded.TrySetResult(true);
					break;
				case "Runtime.consoleAPICalled":
					JsonNode frame = p["stackTrace"]?["callFrames"]?.AsArray().FirstOrDefault();
					string text = string.Join(" ", p["args"].AsArray().Select(a => (a["value"] ?? a["description"] ?? a["type"]).ToString()));
					lock (log)
					{
						log.Add(new JsonObject { [Key(-1029327805)] = (string)p["type"] + ": " + text, [Key(-1029327983)] = (string)frame?["url"] ?? "", [Key(-1029327972)] = (int?)frame?["lineNumber"] ?? 0 });
					}
					break;
				case "Runtime.exceptionThrown":
					JsonNode details = p["exceptionDetails"];
					lock (log)
					{
						log.Add(new JsonObject { [Key(-1029327805)] = "error: " + (string)(details["exception"]?["description"] ?? details["text"]), [Key(-1029327983)] = (string)details["url"] ?? "", [Key(-1029327972)] = (int)details["lineNumber"] });
					}
					break;
				case "Fetch.requestPaused":
					JsonObject next = new JsonObject { ["requestId"] = (string)p["requestId"] };
					Uri resource = new Uri((string)p["request"]["url"]);
					if (!localFiles && resource.IsFile && resource.LocalPath != pagePath)
					{
						browser.Send("Fetch.failRequest", new JsonObject { ["requestId"] = (string)p["requestId"], ["errorReason"] = "AccessDenied" });
						break;
					}
					if (ownHost != null && resource.Host != ownHost && resource.Scheme.StartsWith("http"))
					{
						next["headers"] = new JsonArray(p["request"]["headers"].AsObject().Select(h => (JsonNode)new JsonObject { ["name"] = h.Key, ["value"] = (string)h.Value })
							.Append(new JsonObject { ["name"] = "Cache-Control", ["value"] = "no-cache" }).ToArray());
					}
					browser.Send("Fetch.continueRequest", next);
					break;
				case "Fetch.authRequired":
					string[] answer = (string)p["authChallenge"]["source"] == "Proxy" ? proxyLogin : login;
					browser.Send("Fetch.continueWithAuth", new JsonObject { ["requestId"] = (string)p["requestId"], ["authChallengeResponse"] = answer == null
						? new JsonObject { ["response"] = "CancelAuth" }
						: new JsonObject { ["response"] = "ProvideCredentials", ["username"] = answer[0], ["password"] = answer.Length > 1 ? answer[1] : "" } });
					break;
			}
		};

		string target = (string)browser.Call("Target.createTarget", new JsonObject { ["url"] = "about:blank" }, false)["targetId"];
		browser.Session = (string)browser.Call("Target.attachToTarget", new JsonObject { ["targetId"] = target, ["flatten"] = true }, false)["sessionId"];
		browser.Call("Page.enable");
		browser.Call("Runtime.enable");

		// The library asks for a viewport as wide as the page and gives the web page width as the
		// source width (or only the scale percentage that brings it onto the viewport): the page is
		// laid out that wide and printed scaled onto the viewport.
		double viewport = Get(-1029338110, 1024.0), source = Get(-1029337939, 0.0), height = Get(-1029338058, 0.0);
		viewport = viewport > 0 ? viewport : 1024;
		double scale = Math.Clamp(source > 0 ? viewport / source : Get(-1029338161, 100.0) / 100.0, 0.1, 2.0);
		browser.Call("Emulation.setDeviceMetricsOverride", new JsonObject { ["width"] = (int)Math.Round(viewport / scale),
			["height"] = (int)Math.Max(0, height), ["deviceScaleFactor"] = 1, ["mobile"] = false });
		browser.Call("Emulation.setEmulatedMedia", new JsonObject { ["media"] = Get<string>(-1029338067, null) == Key(-1029338040) ? "print" : "screen" });
		bool scripts = Get(-1029338261, true);
		if (!scripts)
		{
			browser.Call("Emulation.setScriptExecutionDisabled", new JsonObject { ["value"] = true });
		}
		if (request[Key(-1029338765)] is JsonObject headers)
		{
			browser.Call("Network.enable");
			browser.Call("Network.setExtraHTTPHeaders", new JsonObject { ["headers"] = headers.DeepClone() });
		}
		if (request[Key(-1029338825)] is JsonObject cookies)
		{
			// Cookies belong to the page's site: the URL's, or the base URL's for an HTML string.
			string site = Get<string>(-1029337970, null) != null ? pageUrl : baseUrl;
			if (!string.IsNullOrEmpty(site))
			{
				browser.Call("Network.enable");
				browser.Call("Network.setCookies", new JsonObject { ["cookies"] = new JsonArray(cookies.Select(c => (JsonNode)new JsonObject { ["name"] = c.Key, ["value"] = (string)c.Value, ["url"] = site }).ToArray()) });
			}
		}
		if (cache == Key(-1029409928))
		{
			browser.Call("Network.enable");
			browser.Call("Network.setCacheDisabled", new JsonObject { ["cacheDisabled"] = true });
		}
		if (login != null || proxyLogin != null || ownHost != null || !localFiles)
		{
			browser.Call("Fetch.enable", new JsonObject { ["handleAuthRequests"] = true });
		}

		int timeout = (int)Get(-1029338095, 60000.0);
		timeout = timeout > 0 ? timeout : 60000;
		Stopwatch watch = Stopwatch.StartNew();
		Task<JsonObject> navigation = browser.Send("Page.navigate", new JsonObject { ["url"] = pageUrl });
		if (navigation.Wait(timeout) && navigation.Result["errorText"] != null)
		{
			throw new Exception("navigation failed: " + (string)navigation.Result["errorText"] + " " + pageUrl);
		}
		if (!loaded.Task.Wait((int)Math.Max(0, timeout - watch.ElapsedMilliseconds)))
		{
			throw new Exception("the page did not load in " + timeout + " ms: " + pageUrl);
		}
		// A web page height above 0: only that much of the web page, from its top, is printed.
		string css = Get<string>(-1029338452, null) + (height > 0 ? "\nhtml{height:" + height.ToString(System.Globalization.CultureInfo.InvariantCulture) + "px!important;contain:paint!important}" : "");
		if (!string.IsNullOrEmpty(css))
		{
			browser.Call("Runtime.evaluate", new JsonObject { ["expression"] = "var s=document.createElement('style');s.textContent=" + JsonValue.Create(css).ToJsonString() + ";document.head.appendChild(s);" });
		}
		string script = Get<string>(-1029338536, null);
		if (!string.IsNullOrEmpty(script) && scripts)
		{
			browser.Call("Runtime.evaluate", new JsonObject { ["expression"] = script, ["awaitPromise"] = true });
			Thread.Sleep((int)Get(-1029338428, 0.0));
		}
		Thread.Sleep((int)Get(-1029337917, 0.0));

		JsonObject print = new JsonObject
		{
			["paperWidth"] = Get(-1029337996, 612.0) / 72, ["paperHeight"] = Get(-1029338009, 792.0) / 72,
			["marginTop"] = Get(-1029338215, 0.0) / 72, ["marginBottom"] = Get(-1029338231, 0.0) / 72,
			["marginLeft"] = Get(-1029338182, 0.0) / 72, ["marginRight"] = Get(-1029338195, 0.0) / 72,
			["printBackground"] = !Get(-1029338145, false), ["scale"] = scale, ["preferCSSPageSize"] = false,
		};
		string ranges = Get<string>(-1029327311, null);
		if (!string.IsNullOrEmpty(ranges))
		{
			print["pageRanges"] = ranges;
		}
		pdf = Convert.FromBase64String((string)browser.Call("Page.printToPDF", print)["data"]);

		JsonNode page = browser.Call("Runtime.evaluate", new JsonObject { ["returnByValue"] = true, ["expression"] =
			"(function(){var m=function(n){var e=document.querySelector('meta[name=\"'+n+'\"]');return e?e.content:''};" +
			"var d=document.documentElement;return {w:d.scrollWidth,h:d.scrollHeight,t:document.title,k:m('keywords'),s:m('description')};})()" })["result"]["value"];
		JsonObject card = new JsonObject
		{
			[Key(-1029327607)] = (int)page["w"], [Key(-1029327558)] = (int)page["h"],
			[Key(-1029337996)] = Get(-1029337996, 612.0), [Key(-1029338009)] = Get(-1029338009, 792.0),
			[Key(-1029327570)] = (string)page["t"], [Key(-1029327549)] = (string)page["k"], [Key(-1029327494)] = (string)page["s"],
			[Key(-1029327728)] = scale,
		};
		lock (log)
		{
			return new JsonObject { [Key(-1029327591)] = card, [Key(-1029327787)] = log.DeepClone() };
		}
	}
}

/// <summary>
/// Headless Chromium with a DevTools pipe: Chromium reads commands on its fd 3 and answers on fd 4,
/// here this process's pipes to it. Messages are JSON, each ended by a NUL byte.
/// </summary>
sealed class Browser : IDisposable
{
	readonly Process process;
	readonly Dictionary<int, (string Method, TaskCompletionSource<JsonObject> Done)> pending = new();
	int nextId;
	bool closed;

	/// <summary>The page's DevTools session, once attached.</summary>
	internal string Session;

	/// <summary>DevTools events, raised on the reader thread.</summary>
	internal event Action<JsonObject> Event;

	internal Browser(IEnumerable<string> flags)
	{
		ProcessStartInfo info = new ProcessStartInfo("/bin/sh") { UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true };
		info.ArgumentList.Add("-c");
		info.ArgumentList.Add("exec \"$0\" \"$@\" 3<&0 4>&1 </dev/null >/dev/null 2>/dev/null");
		info.ArgumentList.Add("chromium");
		foreach (string flag in flags)
		{
			info.ArgumentList.Add(flag);
		}
		info.ArgumentList.Add("about:blank");
		process = Process.Start(info);
		new Thread(Read) { IsBackground = true }.Start();
	}

	void Read()
	{
		Stream output = process.StandardOutput.BaseStream;
		MemoryStream message = new MemoryStream();
		byte[] buffer = new byte[1 << 16];
		int n;
		try
		{
			while ((n = output.Read(buffer, 0, buffer.Length)) > 0)
			{
				for (int start = 0; start < n;)
				{
					int end = Array.IndexOf(buffer, (byte)0, start, n - start);
					message.Write(buffer, start, (end < 0 ? n : end) - start);
					if (end < 0)
					{
						break;
					}
					Dispatch(JsonNode.Parse(message.ToArray()).AsObject());
					message.SetLength(0);
					start = end + 1;
				}
			}
		}
		catch (IOException)
		{
		}
		lock (pending)
		{
			closed = true;
			foreach (var call in pending.Values)
			{
				call.Done.TrySetException(new Exception("the browser closed the DevTools pipe during " + call.Method));
			}
		}
	}

	void Dispatch(JsonObject message)
	{
		if (message["id"] == null)
		{
			Event?.Invoke(message);
			return;
		}
		(string Method, TaskCompletionSource<JsonObject> Done) call;
		lock (pending)
		{
			if (!pending.Remove((int)message["id"], out call))
			{
				return;
			}
		}
		if (message["error"] != null)
		{
			call.Done.TrySetException(new Exception(call.Method + ": " + (string)message["error"]["message"]));
		}
		else
		{
			call.Done.TrySetResult(message["result"]?.AsObject() ?? new JsonObject());
		}
	}

	/// <summary>Sends a command (to the page session unless toPage is false) without waiting.</summary>
	internal Task<JsonObject> Send(string method, JsonObject parameters = null, bool toPage = true)
	{
		TaskCompletionSource<JsonObject> done = new TaskCompletionSource<JsonObject>(TaskCreationOptions.RunContinuationsAsynchronously);
		lock (pending)
		{
			if (closed)
			{
				throw new Exception("the browser closed the DevTools pipe before " + method);
			}
			JsonObject message = new JsonObject { ["id"] = ++nextId, ["method"] = method, ["params"] = parameters ?? new JsonObject() };
			if (toPage && Session != null)
			{
				message["sessionId"] = Session;
			}
			pending[nextId] = (method, done);
			Stream input = process.StandardInput.BaseStream;
			input.Write(Encoding.UTF8.GetBytes(message.ToJsonString()));
			input.WriteByte(0);
			input.Flush();
		}
		return done.Task;
	}

	internal JsonObject Call(string method, JsonObject parameters = null, bool toPage = true)
	{
		return Send(method, parameters, toPage).GetAwaiter().GetResult();
	}

	public void Dispose()
	{
		try
		{
			Send("Browser.close", null, false).Wait(5000);
		}
		catch (Exception)
		{
		}
		if (!process.WaitForExit(10000))
		{
			process.Kill(true);
		}
	}
}
