/*
 * Gathers the slot game's audio clips as inspector fields behind a static instance that Awake sets
 * and OnDestroy clears. Most clips are plain fields with no logic here. The one lookup,
 * SymbolEffectAuGet, picks a symbol's clip from a list by matching its name to "symbol" followed
 * by the numeric id.
 */
using UnityEngine;
using System.Collections.Generic;

public class ABSlotSound : MonoBehaviour {

	public static ABSlotSound Instance;

    public AudioClip BgAu;
    public AudioClip BgOnceAu;
    public List<AudioClip> BgFreeSpinAuList;
    public AudioClip BgFreeSpinAu;
    public AudioClip ReelSpiningAu;
    [Header("ReelSpiningAu")]
    public int ReelSpiningAuCount;
    public AudioClip ReelSpiningAu1;
    public AudioClip ReelSpiningAu2;
    public AudioClip ReelSpiningAu3;
    public AudioClip ReelSpiningAu4;
    public AudioClip ReelSpiningAu5;
    [Header("ReelFreeSpiningAu")]
    public int ReelFreeSpiningAuCount;
    public AudioClip ReelFreeSpiningAu1;
    public AudioClip ReelFreeSpiningAu2;
    public AudioClip ReelFreeSpiningAu3;
    public AudioClip ReelFreeSpiningAu4;
    public AudioClip ReelFreeSpiningAu5;
    [Space(10)]
    public AudioClip ReelStopAu;
    /// <summary>
    /// Scatter get 3 ~ 5
    /// </summary>
    public List<AudioClip> ScatterGetAuList;
    public AudioClip ScatterGetAu;
    public List<AudioClip> BonusStopAuList;
    public AudioClip GiftAu;
    public AudioClip ScaterAu;
    public AudioClip WildAu;
    public AudioClip LineEffectBigAu;
    public List<AudioClip> SymbolEffectAuList;
    public AudioClip SymbolEffectAu;
    public AudioClip SmallWin;
    public AudioClip BigWin;
    public AudioClip FreeSpinStart;
    public AudioClip FreeSpinEnd;



    public void Awake()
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

    public AudioClip SymbolEffectAuGet(int Id)
    {
        AudioClip Result = null;
        // A null or empty list short-circuits to a null clip.
        if (this.SymbolEffectAuList == null || this.SymbolEffectAuList.Count <= 0)
        {
            return Result;
        }

        // For example, Id 3 matches a clip named symbol3. The first match wins, and no match
        // leaves Result null.
        for (int i = 0; i < this.SymbolEffectAuList.Count; i++)
        {
            if (this.SymbolEffectAuList[i].name ==  "symbol" + Id)
            {
                Result = this.SymbolEffectAuList[i];
                break;
            }
        }

        return Result;
    }
}
