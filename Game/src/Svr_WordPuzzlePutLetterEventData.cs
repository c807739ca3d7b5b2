/// <summary>
/// One letter placed by the player at a puzzle position.
/// </summary>
public class Svr_WordPuzzlePutLetterEventData : IEventData
{
    /// <summary>
    /// 自己放的字母
    /// </summary>
    public int PuzzleIndex;
    /// <summary>
    /// 放了什么字母
    /// </summary>
    public string Letter;
}
