/*
 * Holds one ticket level's puzzle pieces, prize label and particle effect, and opens the
 * puzzle-complete popup for that level one real-time second after ShowPuzzleCompleteView starts.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LotteryPuzzleItemView : MonoBehaviour
{	
	public List<GameObject> PuzzlePieceList;
    public Text PuzzlePrize;
    public LotteryPuzzleCompleteView LotteryPuzzleCompleteView;
    public GameObject ParticleEffect;
    public LotteryManager.TicketLevel TicketLevel;

	// Use this for initialization
	void Start ()
	{
		
	}

	public void SetProgress()
	{
	}
 
    public IEnumerator ShowEffect()
    {
        ParticleEffect.gameObject.SetActive(false);
        // Yielding a value waits one frame, so the effect is off for a frame before being switched
        // on; the next wait uses scaled time, unlike the real-time waits elsewhere.
        yield return 1;

        ParticleEffect.gameObject.SetActive(true);
        yield return new WaitForSeconds(2);
        ParticleEffect.gameObject.SetActive(false);
    }
	
	private void ResetProgress()
	{
		for (int i = 0; i < PuzzlePieceList.Count; i++)
		{
			PuzzlePieceList[i].SetActive(false);
		}
	}

    public IEnumerator ShowPuzzleCompleteView()
    {
        yield return new WaitForSecondsRealtime(1f);
        LotteryPuzzleCompleteView.OnShowView(TicketLevel);
    }
}
