// Stand-in for Unity's WWW, Caching and AssetBundle: fetches http(s) and file:// URLs at once, caches per URL and version, reads bundles as zip files.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine
{
	public class WWW : CustomYieldInstruction, IDisposable
	{
		static readonly HttpClient http = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		AssetBundle bundle;

		public string error { get; private set; }
		public byte[] bytes { get; private set; } = new byte[0];
		public bool isDone { get { return true; } }
		public override bool keepWaiting { get { return false; } }
		public string text { get { return Encoding.UTF8.GetString(bytes); } }

		// The fetch is done here, so the WWW is done when it is made.
		public WWW(string url)
		{
			try { bytes = Fetch(url); }
			catch (Exception e) { error = e.Message; }
		}

		static byte[] Fetch(string url)
		{
			if (url.StartsWith("file://")) return File.ReadAllBytes(url.Substring("file://".Length));
			using (HttpResponseMessage response = http.GetAsync(url).GetAwaiter().GetResult())
			{
				if (!response.IsSuccessStatusCode) throw new Exception((int)response.StatusCode + " " + response.ReasonPhrase);
				return response.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult();
			}
		}

		// Keeps the downloaded bytes in persistentDataPath/WWWCache, one file per URL and version.
		public static WWW LoadFromCacheOrDownload(string url, int version)
		{
			string folder = Path.Combine(Application.persistentDataPath, "WWWCache");
			string file = Path.Combine(folder, Convert.ToHexString(SHA1.HashData(Encoding.UTF8.GetBytes(url ?? ""))) + "_" + version);
			if (File.Exists(file)) return new WWW("file://" + file);
			WWW www = new WWW(url);
			if (www.error == null)
			{
				Directory.CreateDirectory(folder);
				File.WriteAllBytes(file, www.bytes);
			}
			return www;
		}

		public void LoadImageIntoTexture(Texture2D texture) { texture.LoadImage(bytes); }

		public AssetBundle assetBundle
		{
			get
			{
				if (bundle == null && error == null) bundle = AssetBundle.FromBytes(bytes);
				return bundle;
			}
		}

		public void Dispose() { }
	}

	public static class Caching
	{
		public static bool ready { get { return true; } }
	}

	public class AssetBundleRequest : AsyncOperation
	{
		public Object asset;
	}

	// A zip file: an entry's file name without its extension is the asset's name.
	public class AssetBundle : Object
	{
		ZipArchive zip;
		readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>(StringComparer.OrdinalIgnoreCase);

		internal static AssetBundle FromBytes(byte[] bytes)
		{
			try { return new AssetBundle { zip = new ZipArchive(new MemoryStream(bytes)) }; }
			catch (InvalidDataException) { return null; }
		}

		public Object mainAsset
		{
			get
			{
				if (zip == null) return null;
				foreach (ZipArchiveEntry entry in zip.Entries)
					if (entry.Name != "") return LoadAsset(Path.GetFileNameWithoutExtension(entry.Name));
				return null;
			}
		}

		// .png/.jpg as Texture2D, .txt as TextAsset, anything else as a placeholder prefab.
		public Object LoadAsset(string name)
		{
			Object asset;
			if (zip == null) return null;
			if (loaded.TryGetValue(name, out asset)) return asset;
			foreach (ZipArchiveEntry entry in zip.Entries)
			{
				if (entry.Name == "" || !string.Equals(Path.GetFileNameWithoutExtension(entry.Name), name, StringComparison.OrdinalIgnoreCase)) continue;
				byte[] data;
				using (Stream input = entry.Open())
				using (MemoryStream output = new MemoryStream()) { input.CopyTo(output); data = output.ToArray(); }
				string extension = Path.GetExtension(entry.Name).ToLowerInvariant();
				if (extension == ".png" || extension == ".jpg" || extension == ".jpeg")
				{
					Texture2D texture = new Texture2D(2, 2);
					texture.LoadImage(data);
					asset = texture;
				}
				else if (extension == ".txt") asset = new TextAsset(Encoding.UTF8.GetString(data));
				else asset = Host.Prefab(name);
				asset.name = name;
				return loaded[name] = asset;
			}
			return null;
		}

		public AssetBundleRequest LoadAssetAsync(string name, Type type)
		{
			Object asset = LoadAsset(name);
			return new AssetBundleRequest { asset = type.IsInstanceOfType(asset) ? asset : null, isDone = true, progress = 1f };
		}

		// Unload(true) also destroys the assets loaded from the bundle.
		public void Unload(bool unloadAllLoadedObjects)
		{
			if (unloadAllLoadedObjects) foreach (Object asset in loaded.Values) Destroy(asset);
			loaded.Clear();
			if (zip != null) zip.Dispose();
			zip = null;
		}
	}
}
