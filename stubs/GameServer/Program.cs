// Stand-in of the game's server (the Garvevik backend that ServerAPI / ServerManager talk to):
// sign-up, status check, review URL, and the terms-of-use (kiyaku) and copyright pages.
// Started with --maintenance/--notice (and optionally --url) it answers sign-up and status check
// with the error ThiefManager.OnError shows in its dialog.
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Threading;

static class Program
{
	static int port = 8700;
	static string errorText;      // set by --maintenance or --notice
	static bool showAlert;
	static string errorUrl;       // set by --url
	const string ReviewUrl = "https://play.google.com/store/apps/details?id=jp.garvevik.thief";

	static int Main(string[] args)
	{
		for (int i = 0; i < args.Length; i++) {
			string value = i + 1 < args.Length ? args[i + 1] : null;
			switch (args[i]) {
			case "--port": port = int.Parse(value); i++; break;
			case "--maintenance": errorText = value; showAlert = true; i++; break;
			case "--notice": errorText = value; showAlert = false; i++; break;
			case "--url": errorUrl = value; i++; break;
			default: Console.Error.WriteLine("usage: GameServer [--port N] [--maintenance TEXT | --notice TEXT] [--url URL]"); return 2;
			}
		}
		var listener = new HttpListener();
		listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
		listener.Prefixes.Add("http://localhost:" + port + "/");
		listener.Start();
		Console.WriteLine("GameServer listening on http://127.0.0.1:" + port + "/");
		while (true) {
			HttpListenerContext ctx = listener.GetContext();
			ThreadPool.QueueUserWorkItem(_ => Handle(ctx));
		}
	}

	static void Handle(HttpListenerContext ctx)
	{
		string path = ctx.Request.Url.AbsolutePath.TrimEnd('/');
		string name = path.Substring(path.LastIndexOf('/') + 1);
		int status = 200;
		string type = "application/json; charset=utf-8";
		string body;
		switch (name) {
		case "signup":
			body = errorText != null ? ErrorJson() : Json(new Dictionary<string, object> {
				["result_code"] = "0", ["user_id"] = Random.Shared.Next(100000000, 1000000000).ToString() });
			break;
		case "status_check":
			body = errorText != null ? ErrorJson() : Json(new Dictionary<string, object> { ["result_code"] = "0" });
			break;
		case "review_url":
			body = Json(new Dictionary<string, object> { ["result_code"] = "0", ["url"] = ReviewUrl });
			break;
		case "kiyaku":
			type = "text/html; charset=utf-8";
			body = Page("利用規約", "本アプリをご利用いただく前に、この利用規約をお読みください。本アプリを利用した時点で、本規約に同意したものとみなします。");
			break;
		case "copyright":
			type = "text/html; charset=utf-8";
			body = Page("著作権表示", "© Garvevik Inc. All rights reserved. 本アプリに含まれる画像・音声・プログラムの著作権は各権利者に帰属します。");
			break;
		default:
			status = 404;
			body = Json(new Dictionary<string, object> { ["result_code"] = "404", ["message"] = "not found: " + path });
			break;
		}
		byte[] bytes = Encoding.UTF8.GetBytes(body);
		try {
			ctx.Response.StatusCode = status;
			ctx.Response.ContentType = type;
			ctx.Response.ContentLength64 = bytes.Length;
			ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
			ctx.Response.Close();
		} catch (Exception e) {
			Console.WriteLine("  write failed: " + e.Message);
		}
		Console.WriteLine(ctx.Request.HttpMethod + " " + ctx.Request.Url.PathAndQuery + " -> " + status + " " + (type.StartsWith("text/html") ? "(html)" : body));
	}

	static string ErrorJson()
	{
		return Json(new Dictionary<string, object> {
			["result_code"] = "9",
			["message"] = errorText,
			["show_alert"] = showAlert,
			["url_flg"] = errorUrl != null,
			["url"] = errorUrl ?? "",
			["url_button"] = "詳細",
			["cancel_button"] = "閉じる",
		});
	}

	// Relaxed escaping: Japanese text and '&' in URLs go out as is.
	static readonly JsonSerializerOptions options = new JsonSerializerOptions {
		Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

	static string Json(Dictionary<string, object> d) => JsonSerializer.Serialize(d, options);

	static string Page(string title, string text) =>
		"<!DOCTYPE html>\n<html lang=\"ja\"><head><meta charset=\"utf-8\"><title>" + title + "</title></head>\n<body><h1>" + title + "</h1>\n<p>" + text + "</p></body></html>\n";
}
