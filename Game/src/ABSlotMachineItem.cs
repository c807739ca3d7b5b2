/*
 * Holds one slot machine's sprites and banner animation settings; Awake and Start are empty.
 */
using UnityEngine;

public class ABSlotMachineItem : MonoBehaviour
{
	public Sprite SlotMachineSpr;
	public Sprite SlotMachineLoadingSpr;
    public GameObject BannerItemAnimation;
    public Vector3 BannerItemAnimationPos;

    public void Awake ()
    {
    }

	public void Start () 
	{
    }
}
