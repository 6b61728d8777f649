// Stand-in for the Unity engine: WWW does a real HTTP GET, done at once when constructed.
using System;
using System.Net.Http;
using StbImageSharp;

namespace UnityEngine
{
	public class WWW
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		readonly string url;
		public byte[] bytes;
		public string error;

		public WWW(string url)
		{
			this.url = url;
			try
			{
				HttpResponseMessage response = client.GetAsync(url).GetAwaiter().GetResult();
				if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
				else bytes = response.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult();
			}
			catch (Exception e)
			{
				error = e.Message;
			}
		}

		public string text { get { return bytes == null ? "" : System.Text.Encoding.UTF8.GetString(bytes); } }

		public Texture2D texture
		{
			get
			{
				// Bytes that are missing or are not an image make the decoder throw here, while
				// Unity returns a small question-mark texture.
				ImageResult image = ImageResult.FromMemory(bytes, ColorComponents.RedGreenBlueAlpha);
				Texture2D t = new Texture2D(image.Width, image.Height) { name = url.Substring(url.LastIndexOf('/') + 1) };
				t.pixels = image.Data;
				return t;
			}
		}
	}
}
