/*
 * Shows remote images in UI Image or RawImage components and caches each download as a PNG under
 * persistentDataPath/ImageCache. The file name is the hash code of the full URL. SetAsyncImage
 * prepends a fixed base address to the given path. SetAsyncWebImage starts a download coroutine
 * when the cache file is missing and a local-file load when it exists. Both paths end in
 * LoadTexture, which assigns the picture and fades the component to full opacity over 0.3 seconds
 * with DOTween.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using DG.Tweening;


public class WebImageManager : MonoBehaviour {
	private const string ImageCacheFolder = "/ImageCache/";
    public static WebImageManager Instance;
	/// <summary>
	/// Set in Awake, so the cache methods must not run before Awake.
	/// </summary>
	private string ImageCachePath;

	protected void Awake()
	{
        Instance = this;
        Intial();
	}
	
	void Start()
	{
	}
	
	private void Intial()
	{
		ImageCachePath =Application.persistentDataPath + ImageCacheFolder;
		if (!Directory.Exists(ImageCachePath))
		{
			Directory.CreateDirectory(ImageCachePath);
		}
	}
	
	public void SetAsyncImage(string url,UnityEngine.UI.Image image, bool isNativeSize = false)
	{
		SetAsyncWebImage("http://images.example/" + url, image, isNativeSize);
	}
	public void SetAsyncImage(string url,UnityEngine.UI.RawImage rawImage)
	{
		SetAsyncWebImage("http://images.example/" + url, rawImage);
	}
	
	
	/// <summary>
	/// Only the cache file's existence is checked; a cached file is reused for the same URL with no
	/// check for newer content.
	/// </summary>
	public void SetAsyncWebImage(string url,UnityEngine.UI.Image image, bool isNativeSize = false)
	{
		if (!File.Exists(ImageCachePath + url.GetHashCode()))
		{
			StartCoroutine(DownloadImage(url, image, isNativeSize));
		}
		else
		{
			StartCoroutine(LoadLocalImage(url, image, isNativeSize));
		}
	}
	public void SetAsyncWebImage(string url,UnityEngine.UI.RawImage rawImage)
	{
		if (!File.Exists(ImageCachePath + url.GetHashCode()))
		{
			StartCoroutine(DownloadImage(url, rawImage));
		}
		else
		{
			StartCoroutine(LoadLocalImage(url, rawImage));
		}
	}
	
	private IEnumerator DownloadImage(string url, UnityEngine.UI.Image image, bool isNativeSize = false)
	{
        Debug.Log("downloading new image:" + url.GetHashCode());
		var www = new WWW(url);
		yield return www;
        Texture2D texture = string.IsNullOrEmpty(www.error) ? www.texture : null;
        // The texture is kept only when the request succeeded and neither side is 8 pixels.
        // Otherwise nothing is cached or shown, and any texture is destroyed.
        if(texture != null && texture.width != 8 && texture.height != 8)
        {
		    //file saving
		    byte[] bytes = texture.EncodeToPNG();
		    // The file is written before the target is checked, so the download is cached even if
		    // the Image was destroyed while waiting.
		    File.WriteAllBytes(ImageCachePath + url.GetHashCode(), bytes);
		
		    if (image == null)
		    {
			    // With no target left, the new texture is destroyed so it does not stay in memory
			    // unused.
			    Destroy(texture);
			    yield break;
		    }
		    Sprite sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f), 100);
		    LoadTexture(image, sprite, isNativeSize);
			www.Dispose();
		}else
        {
            if (texture != null) Destroy(texture);
            Debug.Log("download image error:" + www.error);
        }
	}
	private IEnumerator DownloadImage(string url, UnityEngine.UI.RawImage rawImage)
	{
        Debug.Log("downloading new image:" + url.GetHashCode());
		var www = new WWW(url);
		yield return www;
        Texture2D texture = string.IsNullOrEmpty(www.error) ? www.texture : null;
        if(texture != null && texture.width != 8 && texture.height != 8)
        {
		    //file saving
		    byte[] bytes = texture.EncodeToPNG();
		    File.WriteAllBytes(ImageCachePath + url.GetHashCode(), bytes);
		    
		    if (rawImage == null)
		    {
			    Destroy(texture);
			    yield break;
		    }
		    LoadTexture(rawImage, texture);
			www.Dispose();
		}else
        {
            if (texture != null) Destroy(texture);
            Debug.Log("download image error:" + www.error);
        }
        
	}
	
	/// <summary>
	/// Skips reading the file when the target is already gone.
	/// </summary>
	private IEnumerator LoadLocalImage(string url,UnityEngine.UI.RawImage rawImage)
	{
		if (rawImage == null)
		{
			yield break;
		}
		string filePath = "file:///"+ImageCachePath + url.GetHashCode();
		WWW www = new WWW(filePath);
		yield return www;
		LoadTexture(rawImage, www.texture);
		
	}
	private IEnumerator LoadLocalImage(string url, UnityEngine.UI.Image image, bool isNativeSize = false)
	{
		if (image == null)
		{
			yield break;
		}
		string filePath = "file:///" + ImageCachePath + url.GetHashCode();
        Debug.Log("getting local image:" + filePath);
		WWW www = new WWW(filePath);
		yield return www;
		Texture2D texture2D = www.texture;
		// Uses a center pivot and 100 pixels per unit, the same as the download path.
		Sprite sprite = Sprite.Create(texture2D, new Rect(0, 0, texture2D.width, texture2D.height), new Vector2(0.5f, 0.5f), 100);
		LoadTexture(image, sprite, isNativeSize);
	}
	
	/// <summary>
	/// Does nothing when either argument is null; isNativeSize resizes the Image to the sprite's
	/// pixel size.
	/// </summary>
	private void LoadTexture(UnityEngine.UI.Image image,Sprite sprite, bool isNativeSize = false)
	{
		if (image != null && sprite != null)
		{
			image.sprite = sprite;
			image.DOFade(1f, 0.3f);
			if (isNativeSize)
			{
				image.SetNativeSize();
				
			}
		}
	}
	
	private void LoadTexture(UnityEngine.UI.RawImage rawImage,Texture texture)
	{
		if (rawImage != null && texture != null)
		{
			rawImage.texture = texture;
			rawImage.DOFade(1f, 0.3f);
		}
	}
}
