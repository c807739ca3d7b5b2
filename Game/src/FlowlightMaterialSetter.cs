/*
 * At Start, gives the attached UI graphic its own copy of its material and writes the inspector's
 * flash color, angle, width, loop time and interval into the shader properties.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Used to set shader Instance material without being affected
/// </summary>
public class FlowlightMaterialSetter : MonoBehaviour
{
    private MaskableGraphic maskableGraphic = null;

    public Color FlashColor = Color.white;

    [Range(0, 180)]
    public float FlashAngle = 45;

    [Range(0, 1)]
    public float FlashWidth = 0.2f;

    public float LoopTime = 0.5f;

    public float TimeInterval = 1.5f;

    // Use this for initialization
    void Start()
    {
        // A graphic assigned before Start is kept; otherwise the component on this object is used,
        // and if there is none, nothing is set.
        if (maskableGraphic == null)
        {
            maskableGraphic = GetComponent<MaskableGraphic>();
        }

        if (maskableGraphic != null)
        {
            Set();
        }
    }

    private void Set()
    {
        // Copying first keeps the property writes below off the shared material that other
        // graphics use.
        maskableGraphic.material = new Material(maskableGraphic.material);
        maskableGraphic.material.SetColor("_FlashColor", FlashColor);
        maskableGraphic.material.SetFloat("_Angle", FlashAngle);
        maskableGraphic.material.SetFloat("_Width", FlashWidth);
        maskableGraphic.material.SetFloat("_LoopTime", LoopTime);
        maskableGraphic.material.SetFloat("_Interval", TimeInterval);
    }
}
