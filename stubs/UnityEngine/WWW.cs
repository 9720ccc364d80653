// Plain stand-in for Unity's WWW and WWWForm: a form posted to a URL is handed to the server
// stand-in for the URL's host (stubs/Servers.cs); nothing leaves this machine.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;

namespace UnityEngine {

	public class WWWForm {
		internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

		public void AddField(string fieldName, string value) {
			fields.Add(new KeyValuePair<string, string>(fieldName, value));
		}

		public void AddField(string fieldName, int i) {
			AddField(fieldName, i.ToString());
		}

		// The fields url-encoded, as the form's body.
		public byte[] data {
			get { return Encoding.UTF8.GetBytes(string.Join("&", fields.Select(f => WWW.EscapeURL(f.Key) + "=" + WWW.EscapeURL(f.Value)))); }
		}
	}

	public class WWW {
		public string text { get; private set; } = string.Empty;
		public string error { get; private set; }
		public bool isDone { get; private set; }

		public WWW(string url, WWWForm form) {
			string answer, failure;
			Servers.Post(new Uri(url), form.fields.ToDictionary(f => f.Key, f => f.Value), out answer, out failure);
			text = answer ?? string.Empty;
			error = failure;
			isDone = true;
			Console.WriteLine("[post] " + url + " " + Encoding.UTF8.GetString(form.data) + " -> " + (error ?? text));
		}

		public static string EscapeURL(string s) {
			return WebUtility.UrlEncode(s);
		}
	}
}
