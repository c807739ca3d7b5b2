/*
 * Pops up a panel showing a bet value and, when it closes, moves on to the next level-up step.
 * Show scales the background and light in with an overshoot, plays a sound, and turns the
 * particles on after a short delay. Hide chooses one of three follow-ups.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;

public class MaxBetUp : MonoBehaviour {
    public Text BetText;
    public Image ImgBg;
    public Image ImgLight;
    public AudioClip OpenAu;
    public ParticleSystem particle;

    public void Awake()
    {
    }

    public void Start () {
	}
	public void Show(int value)
	{
		gameObject.SetActive (true);
        particle.gameObject.SetActive(false);
        ImgBg.transform.localScale = Vector2.zero;
        ImgBg.transform.DOScale(1, 0.3f).SetEase(Ease.OutBack);
        // N0 adds group separators and drops decimals, so 1250000 becomes 1,250,000 in an en-US
        // culture.
        BetText.text = value.ToString("N0");

        ImgLight.transform.localScale = Vector2.zero;
        ImgLight.transform.DOScale(1, 0.3f).SetEase(Ease.OutBack);

        AudioManager.PlayOnShoot(OpenAu, 1f);
        StartCoroutine(OpenAnimation());
    }

    protected IEnumerator OpenAnimation()
    {
        // Deactivating the object stops this coroutine, so hiding the panel within 0.2 s leaves
        // the particles off.
        yield return new WaitForSeconds(0.2f);
        particle.gameObject.SetActive(true);
    }

    public void OnOK()
    {
        Hide();
        Dispatcher.Dispatch("LevelUpChangeBet");
    }
    public void Hide()
	{
		gameObject.SetActive (false);
        // For example, level 10 with the booster countdown elapsed opens the promote view, while
        // level 9 dispatches LevelUpEffectEnd.
        if (ClientBase.JoinZoneResp_N.game_level == 4 && ClientBase.SlotMachineData_N.Version != ClientBase.JoinZoneResp_N.guide_machine_id)
        {
           
            GamePlayControllers.Instance.RecommendedSlotMachine_N.Show(ClientBase.JoinZoneResp_N.guide_machine_id);
        }
        else if (ClientBase.JoinZoneResp_N.game_level > 7 && ClientBase.JoinZoneResp_N.game_level % 2 == 0 && RewardAdManager.Instance.LevelupBoostCountdownTime <= System.TimeSpan.Zero)
        {
            PromoteController.ViewType = PromoteController.PROMOTE_VIEW_TYPE.LEVEL_UP_BOOSTER;
            MainController.Instance.NavigateTo("Promote");
        }
        else
			Dispatcher.Dispatch("LevelUpEffectEnd");
	}

	public void OnDestroy ()
	{
	}
}
