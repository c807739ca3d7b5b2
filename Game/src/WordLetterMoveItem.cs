/*
 * The letter copy that follows the pointer during a drag; it holds its letter and the position
 * where the drag began. MoveBack plays a sound, slides the copy back over 0.3 s, then hides it,
 * clears IsToRightPos and dispatches WordPuzzleLetterBack.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class WordLetterMoveItem : MonoBehaviour {

    public AudioClip WordMoveBackAu;

    public Text TextLetter;
    
    public string StringLetter = string.Empty;
    public Vector3 StartPos;
    public bool IsToRightPos = false;

    void Start () {
	
	}
	
    public void RefreshItem(string text)
    {
        StringLetter = text;
        TextLetter.text = text;
    }

    public void SetStartPos()
    {
        StartPos = transform.localPosition;
    }

    public void MoveBack()
    {
        AudioManager.PlayOnShoot(WordMoveBackAu, 1f);
        transform.DOKill();
        transform.DOLocalMove(StartPos, 0.3f).OnComplete(delegate 
        {
            gameObject.SetActive(false);
            IsToRightPos = false;
            Dispatcher.Dispatch("WordPuzzleLetterBack");
        });
    }
}
