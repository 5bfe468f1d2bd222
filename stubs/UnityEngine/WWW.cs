// Stand-in for Unity's WWW and WWWForm: real HTTP (GET, POST of bytes, POST of a form) with HttpClient; file:// URLs read the file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public sealed class WWWForm
	{
		readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
		readonly List<(string name, byte[] data, string file, string mime)> files = new List<(string, byte[], string, string)>();
		public void AddField(string fieldName, string value) { AddField(fieldName, value, Encoding.UTF8); }
		public void AddField(string fieldName, string value, Encoding e) { fields.Add(new KeyValuePair<string, string>(fieldName, value)); }
		public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString()); }
		public void AddBinaryData(string fieldName, byte[] contents) { AddBinaryData(fieldName, contents, "file.dat", "application/octet-stream"); }
		public void AddBinaryData(string fieldName, byte[] contents, string fileName, string mimeType = "application/octet-stream")
		{
			files.Add((fieldName, contents, fileName, mimeType));
		}
		internal HttpContent Content()
		{
			if (files.Count == 0) return new FormUrlEncodedContent(fields);
			var mp = new MultipartFormDataContent();
			foreach (var f in fields) mp.Add(new StringContent(f.Value), f.Key);
			foreach (var f in files)
			{
				var c = new ByteArrayContent(f.data);
				c.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue(f.mime);
				mp.Add(c, f.name, f.file);
			}
			return mp;
		}
	}

	public sealed class WWW : IDisposable
	{
		static readonly HttpClient client = new HttpClient();
		readonly Task<(byte[] body, string error)> task;

		public WWW(string url) { this.url = url; task = Fetch(url, null); }
		public WWW(string url, WWWForm form) { this.url = url; task = Fetch(url, form.Content()); }
		public WWW(string url, byte[] postData)
		{
			this.url = url;
			if (postData == null) { task = Fetch(url, null); return; }
			var content = new ByteArrayContent(postData);
			content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/x-www-form-urlencoded");
			task = Fetch(url, content);
		}

		static async Task<(byte[], string)> Fetch(string url, HttpContent post)
		{
			try
			{
				if (url.StartsWith("file://")) return (await File.ReadAllBytesAsync(new Uri(url).LocalPath), null);
				using (HttpResponseMessage r = post == null ? await client.GetAsync(url) : await client.PostAsync(url, post))
				{
					byte[] body = await r.Content.ReadAsByteArrayAsync();
					return (body, r.IsSuccessStatusCode ? null : (int)r.StatusCode + " " + r.ReasonPhrase);
				}
			}
			catch (Exception e) { return (new byte[0], e.InnerException?.Message ?? e.Message); }
		}

		public string url { get; private set; }
		public bool isDone { get { return task.IsCompleted; } }
		public float progress { get { return isDone ? 1f : 0f; } }
		public float uploadProgress { get { return isDone ? 1f : 0f; } }
		// Before the request is done these are empty, as in Unity.
		public string error { get { return isDone ? task.Result.error : null; } }
		public byte[] bytes { get { return isDone ? task.Result.body : new byte[0]; } }
		public string text { get { return Encoding.UTF8.GetString(bytes); } }
		public AssetBundle assetBundle
		{
			get { Debug.LogError("The asset bundle at " + url + " can't be loaded here."); return null; }
		}
		public static string EscapeURL(string s) { return System.Net.WebUtility.UrlEncode(s); }
		public static string UnEscapeURL(string s) { return System.Net.WebUtility.UrlDecode(s); }
		public void Dispose() { }
	}
}
