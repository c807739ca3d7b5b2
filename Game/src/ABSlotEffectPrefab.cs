/*
 * Serves as a scene-wide registry of effect prefabs and timing settings, reached through a static
 * instance that Awake sets and OnDestroy clears. Each of the four lookup methods scans one
 * inspector-filled list in order. It returns the first prefab whose object name equals the given
 * string, skips null slots, and returns null when nothing matches.
 */
using UnityEngine;
using System.Collections.Generic;


public class ABSlotEffectPrefab : MonoBehaviour
{
    /// <summary>
    /// Holds whichever instance ran Awake last, and becomes null once that instance is destroyed,
    /// so callers must check it before use.
    /// </summary>
    public static ABSlotEffectPrefab Instance;

    public GameObject WildGetPrefab;
    public GameObject ScaterGetPrefab;
    public GameObject ScaterGetExtraPrefab;
    public List<GameObject> SymbolPrefabs;
    public List<GameObject> SymbolBigPrefabs;
    public List<GameObject> WildPrefabs;
    public List<GameObject> ScaterPrefabs;
    public GameObject SymbolRewardFrameEffect;

    public bool HasScaleAnimation;
    /// <summary>
    /// Defaults of 1 for the wild and scatter get effect durations, and 1.2 for the scale value
    /// below; all can be overridden in the inspector.
    /// </summary>
    public float WildGetEffectTime = 1f;
    public float ScaterGetEffectTime = 1f;
    public float ScaleAnimationValue = 1.2f;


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


    // Symbol
    public GameObject GetSymbolEffect(string name)
    {
        // A plain linear search, so with duplicate names the earliest entry wins.
        for(int i = 0; i < this.SymbolPrefabs.Count; i++)
        {
            // Destroyed or unassigned entries compare equal to null under Unity's overloaded
            // equality and are skipped.
            if (this.SymbolPrefabs[i] == null)
            {
                continue;
            }

            if (this.SymbolPrefabs[i].name == name)
            {
                return this.SymbolPrefabs[i];
            }
        }

        return null;
    }

    public GameObject GetSymbolBigEffect(string name)
    {
        for (int i = 0; i < this.SymbolBigPrefabs.Count; i++)
        {
            if (this.SymbolBigPrefabs[i] == null)
            {
                continue;
            }

            if (this.SymbolBigPrefabs[i].name == name)
            {
                return this.SymbolBigPrefabs[i];
            }
        }

        return null;
    }

    public GameObject GetWildEffect(string name)
    {
        for (int i = 0; i < this.WildPrefabs.Count; i++)
        {
            if (this.WildPrefabs[i] == null)
            {
                continue;
            }

            if (this.WildPrefabs[i].name == name)
            {
                return this.WildPrefabs[i];
            }
        }

        return null;
    }

    public GameObject GetScaterEffect(string name)
    {
        for (int i = 0; i < this.ScaterPrefabs.Count; i++)
        {
            if (this.ScaterPrefabs[i] == null)
            {
                continue;
            }

            if (this.ScaterPrefabs[i].name == name)
            {
                return this.ScaterPrefabs[i];
            }
        }

        return null;
    }
}
