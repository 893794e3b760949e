// Stand-in for the Unity engine (part: WWW). Runs the request for real: file:// reads the file, http:// does a GET on a background task.
// A request is done at the start of the next frame: EngineLoop.Step waits for it there, so runs on the simulated clock stay repeatable.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW : CustomYieldInstruction, IDisposable
	{
		static readonly HttpClient s_Client = new HttpClient();
		static readonly Dictionary<string, byte[]> s_Cache = new Dictionary<string, byte[]>();
		static readonly List<WWW> s_Pending = new List<WWW>();
		const int TimeoutMs = 60000;

		readonly string m_Url;
		readonly Task m_Task;
		bool m_bDone;
		byte[] m_Bytes = new byte[0];
		string m_Error;
		Texture2D m_Texture;
		AssetBundle m_AssetBundle;

		public WWW(string url) : this(url, (string)null)
		{
		}

		WWW(string url, string cacheKey)
		{
			m_Url = url;
			if (url.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
			{
				string path = url.Substring("file://".Length);
				if (File.Exists(path))
					m_Bytes = File.ReadAllBytes(path);
				else
					m_Error = "Couldn't open file " + path;
				m_Task = Task.CompletedTask;
			}
			else
				m_Task = Task.Run(() => Download(cacheKey));
			s_Pending.Add(this);
		}

		WWW(string url, byte[] cachedBytes)
		{
			m_Url = url;
			m_Bytes = cachedBytes;
			m_Task = Task.CompletedTask;
			s_Pending.Add(this);
		}

		async Task Download(string cacheKey)
		{
			try
			{
				using (HttpResponseMessage response = await s_Client.GetAsync(m_Url).ConfigureAwait(false))
				{
					byte[] body = await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
					if (!response.IsSuccessStatusCode)
					{
						m_Error = (int)response.StatusCode + " " + response.ReasonPhrase;
						return;
					}
					m_Bytes = body;
					if (cacheKey != null)
					{
						lock (s_Cache)
							s_Cache[cacheKey] = body;
					}
				}
			}
			catch (Exception e)
			{
				m_Error = e.InnerException != null ? e.InnerException.Message : e.Message;
			}
		}

		// Called by EngineLoop at the start of a frame: every request made before it is finished.
		internal static void FinishPending()
		{
			foreach (WWW w in s_Pending.ToArray())
			{
				try
				{
					if (!w.m_Task.Wait(TimeoutMs))
						w.m_Error = "Request timeout";
				}
				catch (Exception e)
				{
					w.m_Error = e.Message;
				}
				w.m_bDone = true;
			}
			s_Pending.Clear();
		}

		// A cached download is used again for the same url and version.
		public static WWW LoadFromCacheOrDownload(string url, int version)
		{
			string key = url + "#" + version;
			byte[] cached;
			lock (s_Cache)
			{
				if (s_Cache.TryGetValue(key, out cached))
					return new WWW(url, cached);
			}
			return new WWW(url, key);
		}

		public string url
		{
			get { return m_Url; }
		}

		public bool isDone
		{
			get { return m_bDone; }
		}

		public float progress
		{
			get { return isDone ? 1f : 0f; }
		}

		public override bool keepWaiting
		{
			get { return !isDone; }
		}

		public string error
		{
			get { return isDone ? m_Error : null; }
		}

		public byte[] bytes
		{
			get { return isDone ? m_Bytes : new byte[0]; }
		}

		public string text
		{
			get { return Encoding.UTF8.GetString(bytes); }
		}

		public Texture2D texture
		{
			get
			{
				if (m_Texture == null && isDone)
					m_Texture = Texture2D.FromImageBytes(m_Bytes, Path.GetFileNameWithoutExtension(m_Url));
				return m_Texture;
			}
		}

		public AssetBundle assetBundle
		{
			get
			{
				if (m_AssetBundle == null && isDone && m_Error == null)
					m_AssetBundle = AssetBundle.FromBytes(m_Bytes, Path.GetFileName(m_Url));
				return m_AssetBundle;
			}
		}

		public void Dispose()
		{
		}
	}
}
