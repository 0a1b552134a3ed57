/*
 * Posts form requests to ServerManager.BaseURL plus an API name as coroutines on
 * ServerManager.Instance, which has to exist. Send sorts each reply: a result_code of 0 or 1 goes
 * whole to onSuccess; a transport error, unparsable text or any other code goes to onError. Either
 * callback may be null.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Newtonsoft.Json;

namespace Garvevik
{
	/// <summary>
	/// ゲームサーバーのAPI. 返事のJSONを辞書にしてonSuccessへ、失敗はGarvevikWWWERRORにしてonErrorへ.
	/// </summary>
	public static class ServerAPI
	{
		public static void SignUp (Action<IDictionary> onSuccess, Action<GarvevikWWWERROR> onError)
		{
			Request ("signup", new WWWForm (), onSuccess, onError);
		}

		public static void StatusCheck (Action<IDictionary> onSuccess, Action<GarvevikWWWERROR> onError)
		{
			WWWForm form = new WWWForm ();
			// The saved user_id is empty before sign-up.
			form.AddField ("user_id", SaveDataManager.user_id);
			Request ("status_check", form, onSuccess, onError);
		}

		public static void GetReviewURL (Action<IDictionary> onSuccess, Action<GarvevikWWWERROR> onError)
		{
			Request ("review_url", new WWWForm (), onSuccess, onError);
		}

		static void Request (string api, WWWForm form, Action<IDictionary> onSuccess, Action<GarvevikWWWERROR> onError)
		{
			ServerManager.Instance.StartCoroutine (Send (ServerManager.BaseURL + api, form, onSuccess, onError));
		}

		static IEnumerator Send (string url, WWWForm form, Action<IDictionary> onSuccess, Action<GarvevikWWWERROR> onError)
		{
			WWW www = new WWW (url, form);
			yield return www;

			GarvevikWWWERROR err = new GarvevikWWWERROR ();
			if (!string.IsNullOrEmpty (www.error)) {
				err.message = www.error;
			} else {
				Dictionary<string, object> json = null;
				try {
					json = JsonConvert.DeserializeObject<Dictionary<string, object>> (www.text);
				} catch (JsonException) {
					err.message = "invalid reply: " + www.text;
				}
				// A reply that parses to null leaves json null, and onError then gets an empty
				// message.
				if (json != null) {
					// Read as text, so a JSON 1 and "1" both give "1"; a missing key gives empty
					// and goes to onError.
					string code = Value (json, "result_code");
					if (code == "0" || code == "1") {
						if (onSuccess != null) {
							onSuccess (json);
						}
						yield break;
					}
					err.result_code = code;
					err.message = Value (json, "message");
					// Json.NET reads a JSON true as a bool whose text is "True", so only that
					// passes; a string "true" would not.
					err.show_alert = Value (json, "show_alert") == "True";
					err.url_flg = Value (json, "url_flg") == "True";
					err.url = Value (json, "url");
					err.url_button = Value (json, "url_button");
					err.cancel_button = Value (json, "cancel_button");
				}
			}
			if (onError != null) {
				onError (err);
			}
		}

		static string Value (Dictionary<string, object> json, string key)
		{
			object value;
			return json.TryGetValue (key, out value) && value != null ? value.ToString () : string.Empty;
		}
	}
}
