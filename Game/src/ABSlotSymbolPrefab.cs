/*
 * Exposes one symbol prefab through a static instance that Awake sets and OnDestroy clears.
 */
using UnityEngine;

public class ABSlotSymbolPrefab : MonoBehaviour
{
    public static ABSlotSymbolPrefab Instance;

    public GameObject Symbol;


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
}
