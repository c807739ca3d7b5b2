/*
 * Plays the win popup for a finished tournament. After a delay, ShowContent sets the bet label and
 * the formatted win, hides them, starts a Spine animation chosen by rank, and reveals the texts
 * and collect button shortly after. OnCollect hides the popup and dispatches any stored chip
 * update once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;

public class SlotsTournamentWinner : MonoBehaviour
{
    public Text BetText;
    public Text WinText;
    public Button Btn;
    public SkeletonGraphic AnimationNode;

    public AudioClip WinAu;
    // Use this for initialization
    public void Awake()
    {

    }

    // Use this for initialization
    public void Start()
    {
    }

    public void OnDestroy()
    {
        AnimationNode = null;
    }

    public System.Collections.IEnumerator ShowContent(int rank, long win, int tournament_id)
    {
        yield return new WaitForSeconds(2f);

        // Unknown tournament ids clear the label.
        switch (tournament_id)
        {
            case 1:
                this.BetText.text = "50-500 BET";
                break;
            case 2:
                this.BetText.text = "1000-5000 BET";
                break;
            case 3:
                this.BetText.text = "10000+ BET";
                break;
            default:
                this.BetText.text = string.Empty;
                break;
        }

        this.WinText.text = UIExtension.NormalNumberString(win, 16);

        this.BetText.gameObject.SetActive(false);
        this.WinText.gameObject.SetActive(false);
        this.Btn.gameObject.SetActive(false);

        base.gameObject.SetActive(true);
        AnimationNode.AnimationState.ClearTracks();
        AnimationNode.Skeleton.SetToSetupPose();
        // Rank picks the clips. Example: rank 2 plays animation2 once, then loops animation1_2.
        this.AnimationNode.AnimationState.SetAnimation(0, "animation" + rank, false);
        this.AnimationNode.AnimationState.AddAnimation(0,"animation1_" + rank, true, 0f);

        if (WinAu != null)
        {
            AudioManager.PlayOnShoot(WinAu, 1f);
        }

        // The texts and button appear 0.4 seconds after the animation starts.
        yield return new WaitForSeconds(0.4f);

        this.BetText.gameObject.SetActive(true);
        this.WinText.gameObject.SetActive(true);
        this.Btn.gameObject.SetActive(true);
    }

    public void OnCollect()
    {
        this.gameObject.SetActive(false);
        if (ClientBase.SlotTournamentChipsUpdateEvent_N != null)
        {
            // The stored update is cleared after dispatch, so a second collect does not apply the
            // same chips again.
            Dispatcher.Dispatch("Svr_ChipsUpdate", ClientBase.SlotTournamentChipsUpdateEvent_N);
            ClientBase.SlotTournamentChipsUpdateEvent_N = null;
        }
    }

    // Update is called once per frame
    public void Update()
    {

    }
}
