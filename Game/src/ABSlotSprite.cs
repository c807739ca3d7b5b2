/*
 * Keeps background, frame and symbol sprite lists, with normal and free-spin variants, behind a
 * static instance set in Awake and cleared in OnDestroy. GetBgSprite and GetSymbolSprite scan
 * their list and return the first non-null sprite whose name matches, or null.
 */
using UnityEngine;
using System.Collections.Generic;

public class ABSlotSprite : MonoBehaviour
{
    public static ABSlotSprite Instance;

    public List<Sprite> BgSprite;
    public List<Sprite> FrameBgSprite;
    public List<Sprite> FrameSprite;
    public List<Sprite> BgFreeSprite;
    public List<Sprite> FrameFreeBgSprite;
    public List<Sprite> FrameFreeSprite;
    public List<Sprite> SymbolSprite;


	public void Awake ()
    {
        Instance = this;
    }

	public void Start () 
	{
        
    }

	public void OnDestroy () 
	{
        Instance = null;
    }

    public Sprite GetBgSprite(string name)
    {
        // Only BgSprite and SymbolSprite have lookups; the frame and free-spin lists have none
        // here.
        for(int i = 0; i < this.BgSprite.Count; i++)
        {
            // Unassigned entries are skipped, and duplicate names resolve to the earliest entry.
            if(this.BgSprite[i] == null)
            {
                continue;
            }

            if(this.BgSprite[i].name == name)
            {
                return this.BgSprite[i];
            }
        }

        return null;
    }

    public Sprite GetSymbolSprite(string name)
    {
        for (int i = 0; i < this.SymbolSprite.Count; i++)
        {
            if (this.SymbolSprite[i] == null)
            {
                continue;
            }

            if (this.SymbolSprite[i].name == name)
            {
                return this.SymbolSprite[i];
            }
        }

        return null;
    }
}
