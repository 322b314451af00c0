// Part of the stand-in of the Unity engine: WWW and WWWForm, real HTTP over a shared HttpClient, polled with isDone.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWWForm
	{
		internal List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
		public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value)); }
		public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString()); }
	}

	public class WWW
	{
		static readonly HttpClient client = new HttpClient();
		readonly Task task;
		byte[] body;
		string err;

		public WWW(string url) : this(url, null) { }
		public WWW(string url, WWWForm form) { task = run(url, form); }

		async Task run(string url, WWWForm form)
		{
			try {
				using (HttpResponseMessage r = form == null ? await client.GetAsync(url) : await client.PostAsync(url, new FormUrlEncodedContent(form.fields))) {
					body = await r.Content.ReadAsByteArrayAsync();
					if (!r.IsSuccessStatusCode) err = (int)r.StatusCode + " " + r.ReasonPhrase;
				}
			} catch (Exception e) {
				err = e.Message;
			}
		}

		// Frames run faster than real time: the first poll waits for the answer (up to a timeout), so runs are repeatable.
		public bool isDone { get { task.Wait(TimeSpan.FromSeconds(10)); return task.IsCompleted; } }
		public string error { get { return isDone ? err : null; } }
		public byte[] bytes { get { return isDone && body != null ? body : new byte[0]; } }
		public string text { get { return Encoding.UTF8.GetString(bytes); } }
	}
}
