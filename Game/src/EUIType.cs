/// <summary>
/// Kinds of screen transition, telling which windows are frozen and which one is shown.
/// </summary>
public enum EUIType
{
    /// <summary>
    /// 源窗口和目标窗口冷冻，目标窗口显示
    /// 用于全屏窗口
    /// </summary>
    Type1,

    /// <summary>
    /// 源窗口冷冻，目标窗口显示
    /// 用于弹出窗口
    /// </summary>
    Type2,
}
