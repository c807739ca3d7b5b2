/*
 * Component with empty Awake, Start and OnDestroy; it holds no state.
 */
using UnityEngine;
using UnityEngine.UI;

public class WinnerChallengeAdView : MonoBehaviour {

	public void Awake () {
	    
	}

    void Start()
    {
    }
	
    public void OnDestroy()
    {
    }
    

}
