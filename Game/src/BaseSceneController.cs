using UnityEngine;

/// <summary>
/// Base of the controller at the root of each scene; the root object is named after its scene.
/// Once the scene is up (Start) the controller reports itself to MainController.OnNavigated, which
/// calls OnView; Close hands it back to MainController.Close.
/// </summary>
public class BaseSceneController : MonoBehaviour
{
    /// <summary>
    /// Kept loaded when other scenes replace it; it is only hidden.
    /// </summary>
    public bool IsForever = false;

    /// <summary>
    /// Opens over the current scene instead of replacing it.
    /// </summary>
    public bool IsPopup = false;

    protected virtual void Awake()
    {
    }

    protected virtual void Start()
    {
        MainController.Instance.OnNavigated(name, this);
    }

    protected virtual void Update()
    {
    }

    /// <summary>
    /// Called each time the scene is shown, on its first load and on each later navigation to it.
    /// </summary>
    public virtual void OnView()
    {
        SetCamera(true);
    }

    public virtual void OnBackKeyPressed()
    {
    }

    public void Close()
    {
        MainController.Instance.Close(this);
    }

    /// <summary>
    /// Points the scene's canvases at the main camera while the scene is shown, and detaches them
    /// when it closes so they no longer take part in the main camera's coordinates.
    /// </summary>
    public void SetCamera(bool isShow)
    {
        Camera camera = isShow ? MainController.Instance.MainCamera : null;
        foreach (Canvas canvas in GetComponentsInChildren<Canvas>(true))
        {
            canvas.worldCamera = camera;
        }
    }
}
