/*
 * Exposes a text asset of serialized slot configuration through a static instance that is set in
 * Awake and cleared in OnDestroy.
 */
using UnityEngine;
using ProtoMessage;

public class ABSlotData : MonoBehaviour {

	public static ABSlotData Instance;

    public TextAsset SlotData;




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

    public SlotData SlotDataGet()
    {
        SlotData Data = null;
        // Parses the text anew on every call.
        Data = (SlotData)SerializerHelper.Deserialize(typeof(SlotData), this.SlotData.text);

        return Data;
    }

}
