/*
 * Builds one UI polyline for each payline in the current slot data, keeps the lines hidden, and
 * shows them on request. initLinePos turns each reward's dotted row indices into points.
 * drawOneLine builds Image segments between those points through addOneLineSegment. CleanLines
 * then hides every segment. LineList holds one segment list per reward, in reward order, so
 * showOneLine and showLines take that same index. Awake must run before initLinePos because Awake
 * creates LineList.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class LineContainer : MonoBehaviour {

    /// <summary>
    /// Set in Awake and cleared in OnDestroy, so it is null before this component wakes and after
    /// it is destroyed.
    /// </summary>
    public static LineContainer Instance;

    //line position marks
    protected List<List<Vector2>> LinePosList;
    //line sprite in UI
    public Sprite LineImgSprite;
    //list of list of lines to support more than one line at the same pic.
    protected List<List<GameObject>> LineList;

    /// <summary>
    /// When true, every line gets an extra segment before its first point, and lines of three or
    /// more points also get one past their last point.
    /// </summary>
    public bool isLongLine = false;
    //lines go to the background
    public bool needSetAsFirst = false;
    
    public void  Awake(){
		Instance = this;
        LineList = new List<List<GameObject>>();
    }

    public void Start()
    {
    }

    //read pic positions from price sheet and determine them
    public void initLinePos()
    {
        if (SlotMachineController.Instance.CurSlotData != null)
        {
            List<RewardData> linePosRawStr = SlotMachineController.Instance.CurSlotData.RewardsData.RewardData;
            List<ReelData> reelDatas = SlotMachineController.Instance.CurSlotData.ReelsData.ReelData;
            float hInterval = SlotMachineController.Instance.CurSlotData.ReelsData.SymbolHeight;
            if (linePosRawStr.Count > 0)
            {
                LinePosList = new List<List<Vector2>>();
                for(int p = 0; p < linePosRawStr.Count; p++)
                {
                    RewardData reward = linePosRawStr[p];
                    string[] posIndex = reward.Line.Split('.');
                    List<Vector2> posIndexList = new List<Vector2>();
                    for(int i = 0; i < posIndex.Length; i++)
                    {
                        float xPos = reelDatas[i].X;
                        int index = System.Convert.ToInt32(posIndex[i]);
                        // Token i picks the row on reel i, and y rises by one SymbolHeight for
                        // each row below Count. With Y 100, height 150, Count 3 and token 1, the
                        // point is at 100 + 150 * 2 = 400. Every line uses reel 0's Y and needs no
                        // more tokens than there are reels.
                        float yPos = reelDatas[0].Y + hInterval * (reelDatas[i].Count - index);
                        posIndexList.Add(new Vector2(xPos, yPos));
                    }
                    LinePosList.Add(posIndexList);
                }
                
                for (int i = 0; i < LinePosList.Count; i ++)
                {
                    drawOneLine(i);
                }
                // New segments start active, so they are hidden here until showOneLine or
                // showLines turns them on.
                CleanLines();
            }
        }
    }
    //show one line
    public void showOneLine(int index)
    {
        // Indices at or past the number of drawn lines are ignored.
        if (LineList.Count > index)
        {
            for (int i = 0; i < LineList[index].Count; i ++)
            {
                LineList[index][i].SetActive(true);
            }
        }
    }

    //show multi lines
    public void showLines(int[] indexList)
    {
        for (int i = 0; i < indexList.Length; i ++)
        {
            showOneLine(indexList[i]);
        }
    }

    //source of the line display, draw a gameobject line
    protected void drawOneLine(int index)
    {
        if (LinePosList.Count > index)
        {
            List<Vector2> posList = LinePosList[index];
            Vector2 startPos = new Vector2();
            Vector2 endPos = new Vector2();
            List<GameObject> lineSegList = new List<GameObject>();
            for (int i = 0; i < posList.Count; i ++)
            {
                if( i > 0)
                {
                    endPos = posList[i];
                    lineSegList.Add(addOneLineSegment(startPos, endPos));
                    if (isLongLine)
                    {
                        if (i == 1)
                        {
                        // Mirrors the second point about the first, so the line runs backward by
                        // the first segment's length. From (0,0) to (100,50), the extension runs
                        // to (-100,-50).
                        lineSegList.Add(addOneLineSegment(startPos, 2 * startPos - endPos));
                        }
                        else if (i == posList.Count - 1)
                        {
                        // Mirrors the previous point about the last one, so the line runs forward
                        // by the last segment's length.
                        lineSegList.Add(addOneLineSegment(endPos, 2 * endPos - startPos));
                        }
                    }

                }
                startPos = posList[i];
            }
            LineList.Add(lineSegList);
        }
    }

    private GameObject addOneLineSegment(Vector2 startPos, Vector2 endPos)
    {
        float xDist = endPos.x-startPos.x;
        float yDist = startPos.y - endPos.y;
        // Atan2(dx, -dy) gives 90 degrees for a rightward segment and 180 for an upward one.
        // Subtracting 90 below turns these into 0 and 90, which points the sprite's x axis at
        // endPos.
        float angle = Mathf.Atan2(xDist, yDist) * Mathf.Rad2Deg;
        float hypotenuse = Vector3.Distance(startPos, endPos);

        GameObject obj = new GameObject("line");
		obj.transform.SetParent(transform);
        RectTransform trans = obj.AddComponent<RectTransform>();
        // The left-middle pivot anchors the segment at startPos, so the rotation swings its width
        // toward endPos.
        trans.pivot = new Vector2(0, 0.5f);
        trans.sizeDelta = new Vector2(hypotenuse, 10);
        trans.localPosition = startPos;
        trans.localScale = new Vector3(1f, 0.8f, 1);
        Image image = obj.AddComponent<Image>();
        image.sprite = LineImgSprite;
        image.type = Image.Type.Sliced;
        obj.transform.localEulerAngles = new Vector3(0f, 0f, angle - 90f);
        return obj;
    }

    //clean lines
    public void CleanLines()
    {
        for(int lineIndex = 0; lineIndex < LineList.Count; lineIndex ++)
        {
            for(int i = 0; i < LineList[lineIndex].Count; i ++)
            {
                LineList[lineIndex][i].SetActive(false);
            }
        }


        if (needSetAsFirst)
        {
            // UI draws siblings in order, so moving this first puts the lines behind the parent's
            // other children.
            transform.SetAsFirstSibling();
        }
    }


    public void OnDestroy(){
        Instance = null;
    }
	// Update is called once per frame
	public void Update () {
	}
}
