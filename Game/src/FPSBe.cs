/*
 * Measures frames per second over windows of at least one real-time second. It draws the latest
 * value in bold red, starting at the horizontal middle of the top edge; m_FPS is static and holds
 * the figure from the last completed window.
 */
using UnityEngine;

public class FPSBe : MonoBehaviour
{
    public static float m_FPS = 0;

    private float m_UpdateShowDeltaTime = 1f;

    private float m_LastUpdateShowTime;
    private int m_FrameUpdate;
    private GUIStyle guiStyle = new GUIStyle();

    private string systemInfo;

    protected void Awake()
    {
    }

    protected void Start()
    {
        m_LastUpdateShowTime = Time.realtimeSinceStartup;
        this.systemInfo =
            "### 当前系统基础信息：\n" +
            "设备模型：" + SystemInfo.deviceModel + "\n" +
            "设备名称：" + SystemInfo.deviceName + "\n"+ 
            "设备类型：" + SystemInfo.deviceType;
    }

    protected void Update()
    {
        m_FrameUpdate++;
        if (Time.realtimeSinceStartup - m_LastUpdateShowTime >= m_UpdateShowDeltaTime)
        {
            // Divides by the real elapsed time rather than exactly one second: 61 frames over 1.02
            // s gives about 59.8.
            m_FPS = (m_FrameUpdate / (Time.realtimeSinceStartup - m_LastUpdateShowTime));
            m_FrameUpdate = 0;
            m_LastUpdateShowTime = Time.realtimeSinceStartup;
        }
    }

    void OnGUI()
    {
        guiStyle.fontSize = 30;
        guiStyle.normal.textColor = Color.red;
        guiStyle.fontStyle = FontStyle.Bold;
        GUI.Label(new Rect((float)(Screen.width / 2), 0, 100, 100), "FPS: " + m_FPS, guiStyle);
    }
}
