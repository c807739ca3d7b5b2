/*
 * Draws one challenge step's row: a fill bar with value/max text, a particle marker that rides the
 * edge of the fill, the reward in dollars, a collected label and an optional gray look. Awake
 * caches the bar's width, which setProgress uses to place the marker. initProgress sets the
 * maximum before it draws, and MaxValue stays 500 until initProgress is called.
 */
using UnityEngine;
using UnityEngine.UI;

public class WinnerChallengeProgressItem : MonoBehaviour {
    public Material GrayMaterial;
    public Image ChipsIcon;
    public Image ProgressFg;
    public Image ProgressLight;
    public Text TextCollected;
    public Text ProgressValue;
    public Text Reward;
    public GameObject ProgressParticle;
    protected float ProgressWidth;
    protected int MaxValue = 500;

    public void Awake () {
        ProgressWidth = ProgressFg.GetComponent<RectTransform>().sizeDelta.x;
	}

    void Start()
    {
    }
	
    public void OnDestroy()
    {
    }

    public void setReward(long value) {
        Reward.text = "$" + UIExtension.NormalNumberString(value, 15);
    }

    public void initProgress(int value, int maxValue)
    {
        MaxValue = maxValue;
        setProgress(value);
    }

    public void setProgress(int value)
    {
        float fill = (float)value / (float)MaxValue;
        ProgressFg.fillAmount = fill;
        
        // The marker's x is width times fill minus 5; e.g. with width 400, a value of 250/500
        // gives 0.5 and x 195. The marker shows only for fill strictly between 0.1 and 0.99.
        ProgressParticle.transform.localPosition = new Vector2(ProgressWidth * fill - 5, ProgressParticle.transform.localPosition.y);
        ProgressParticle.gameObject.SetActive(fill > 0.1 && fill < 0.99);
        
        ProgressValue.text = value + "/" + MaxValue;
    }

    public void setCollected(bool value) {
        TextCollected.gameObject.SetActive(value);
    }

    public void setGray(bool isGray)
    {
        if (isGray)
        {
            ChipsIcon.material = GrayMaterial;
            ProgressFg.material = GrayMaterial;
            TextCollected.material = GrayMaterial;
            ProgressValue.material = GrayMaterial;
            Reward.material = GrayMaterial;
        }
        else
        {
            ChipsIcon.material = null;
            ProgressFg.material = null;
            TextCollected.material = null;
            ProgressValue.material = null;
            Reward.material = null;
        }
    }
}
