/// <summary>
/// Completion callbacks take an exception first, then image or text content where it applies.
/// </summary>
public delegate void DownloadImageCompleted(System.Exception error, UnityEngine.Texture2D image);
public delegate void DownloadStringCompleted(System.Exception error, string content);
public delegate void UploadFileCompleted(System.Exception error);
