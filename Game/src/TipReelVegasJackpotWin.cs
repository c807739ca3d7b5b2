/*
 * Shows a jackpot-win popup and runs it from fade-in to fade-out. Show stores the win and level,
 * picks the title sprite and spine animation name, and starts the looping roll-in audio. It then
 * launches OnJackpotEffectStart, which fades everything in and starts the number count.
 * OnJackpotEffectAutoEnd polls until the count reaches its target and then enables the close
 * button. A click on that button runs OnJackpotEffectEnd, which snaps the number if needed and
 * schedules OnJackpotEffectComplete to fade out and dispatch "JackpotWinEffectEnd". IsJackpotEnd
 * is the shared flag that stops the poll and blocks a second end.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine.UI;
using Spine.Unity;

public class TipReelVegasJackpotWin : MonoBehaviour {
	public AudioSource AudioSource_N;
	public AudioClip NumberRollinAu;
	public BetEventData BetEventData_N;
	public SpinEventData SpinEventData_N;
	public Image BgImage;
	public NumberStepBigWin WinNumberText;
	public Button CloseButton;

	public List<Sprite> JackpotTitleSpriteList;
	public Image JackpotTitle;


	private string titleEffectName; //level=1 "animation" level>1 "animation"+level

	[SerializeField]
	private SkeletonGraphic titleEffect;

	[SerializeField]
	private ParticleSystem coinsEffect;


	/// <summary>
	/// Win amount stored by Show and read by OnJackpotEffectStart as both the counter target and
	/// the basis of its step speed.
	/// </summary>
	long chips;
	/// <summary>
	/// IsJackpotEnd is set by the click path and again when the fade-out completes;
	/// IsJackpotEndAuto becomes true only when the poll finishes without a click.
	/// </summary>
	public bool IsJackpotEnd;
	public bool IsJackpotEndAuto;

	/// <summary>
	/// The two colours differ only in alpha, so every fade here changes transparency and nothing
	/// else.
	/// </summary>
	private Color normalColor = new Color (1.0f, 1.0f, 1.0f, 1);
	private Color alphaNormalColor = new Color (1.0f, 1.0f, 1.0f, 0);
	private float fadeInTime = 2;
	private float fadeOutTime = 1;



	public void Show(long winValue,int level)
	{
		chips=winValue;

		if (level == 1) {
			titleEffectName = "animation";
		}else{
			titleEffectName = "animation"+level;
		}

		// Level is 1-based: level 3 needs at least three sprites and uses index 2. If the list is
		// shorter, the previously assigned sprite stays.
		if (JackpotTitleSpriteList.Count >= level) {
			JackpotTitle.sprite = JackpotTitleSpriteList [level-1];
			JackpotTitle.SetNativeSize ();
		}


		// Coins are hidden here and switched back on 0.2 s after the fade starts, by
		// SetCoinsEffectActive.
		coinsEffect.gameObject.SetActive (false);
		gameObject.SetActive (true);
		if (NumberRollinAu != null) {
			AudioSource_N.clip = NumberRollinAu;
			AudioSource_N.loop = true;
			// The clip is assigned and set to loop even with sound off; only Play is gated, and
			// OnJackpotEffectComplete stops and clears it either way.
			if (UserModel.Instance.IsSound==true) {
				AudioSource_N.Play();
			}
		}
		StartCoroutine(OnJackpotEffectStart());
	}

	/// <summary>
	/// 显示结果
	/// </summary>
	public IEnumerator OnJackpotEffectStart()
	{


		BgImage.gameObject.SetActive (true);
		BgImage.color = alphaNormalColor;

		if (titleEffect != null) {
			titleEffect.gameObject.SetActive (true);
			titleEffect.color = alphaNormalColor;
			titleEffect.AnimationState.SetAnimation (0, titleEffectName, true);
		}
		JackpotTitle.color = alphaNormalColor;

		// The counter is cleared before the target is set, so the count starts from zero.
		WinNumberText.CurNumber = 0;
		WinNumberText.CurText.text = string.Empty;

		WinNumberText.SetTar(chips, BetEventData_N, SpinEventData_N);
		// Integer division: a 1,200,000 win gives a Speed of 100,000, and a win below 12 gives 0.
		WinNumberText.Speed = chips / 12;
		WinNumberText.Delay = 0.7f;
		WinNumberText.gameObject.SetActive(true);
		WinNumberText.gameObject.GetComponent<Text>().color = alphaNormalColor;

		MusicManager.Instance.MusicVolumeDown ();

		yield return new WaitForSecondsRealtime (0.01f);

		yield return new WaitForSecondsRealtime (0.01f);
		// Uses scaled WaitForSeconds, unlike the realtime waits elsewhere in this class.
		StartCoroutine (SetCoinsEffectActive(0.2f,true));

		// Every tween is inserted at time 0, so all elements fade together over fadeInTime (2 s).
		Sequence s = DOTween.Sequence();
		s.Insert(0, BgImage.DOColor(normalColor, fadeInTime));
		s.Insert(0, JackpotTitle.DOColor(normalColor, fadeInTime));
		// titleEffect is faded only when assigned, matching the null check applied above.
		if (titleEffect != null) {
			s.Insert(0, titleEffect.DOColor(normalColor, fadeInTime));
		}
		s.Insert(0, WinNumberText.gameObject.GetComponent<Text>().DOColor(normalColor, fadeInTime));
		// Flags are reset before the poll starts, so a finished previous run cannot end this one
		// at once.
		IsJackpotEndAuto = false;
		IsJackpotEnd = false;
		CloseButton.interactable = false;
		StartCoroutine (OnJackpotEffectAutoEnd ());
		yield return new WaitForSecondsRealtime (0.68f);
	}

	/// <summary>
	/// 延时粒子特效显示
	/// </summary>
	/// <returns>The coins effect active.</returns>
	/// <param name="delay">Delay.</param>
	/// <param name="active">If set to <c>true</c> active.</param>
	IEnumerator SetCoinsEffectActive(float delay,bool active)
	{
		yield return new WaitForSeconds (delay);
		coinsEffect.gameObject.SetActive (active);
	}

	/// <summary>
	/// 自动结算
	/// </summary>
	/// <returns>The jackpot effect auto end.</returns>
	private IEnumerator OnJackpotEffectAutoEnd()
	{
		// Checks every 0.2 real seconds and leaves either on a click (IsJackpotEnd) or once the
		// counter has reached its target.
		while (IsJackpotEnd==false) {
			if(WinNumberText.TarNumber == WinNumberText.CurNumber ){
				break;
			}
			yield return new WaitForSecondsRealtime(0.2f);
		}
		// Only when not clicked: waits 1 s, then marks the auto end and lets the player close.
		if (IsJackpotEnd == false) {
			yield return new WaitForSecondsRealtime(1f);
			IsJackpotEndAuto = true;
			CloseButton.interactable = true;
		}
	}



	/// <summary>
	/// 点击结算
	/// </summary>
	public void OnJackpotEffectEnd()
	{
		// Ignores repeated clicks once ending has begun.
		if (IsJackpotEnd == true) {
			return;
		}
		IsJackpotEnd = true;
		CloseButton.interactable = false;
		// If the counter is still rolling, it is snapped to the target and the fade-out waits 3 s
		// instead of 2 s.
		if (WinNumberText.TarNumber!=WinNumberText.CurNumber){
			WinNumberText.SetToTar(WinNumberText.TarNumber);
			StartCoroutine(OnJackpotEffectComplete(3f));
		}else{
			StartCoroutine(OnJackpotEffectComplete(2f));
		}
	}

	/// <summary>
	/// 结束后自动退出
	/// </summary>
	/// <returns>The jackpot effect complete.</returns>
	private IEnumerator OnJackpotEffectComplete(float delayTime)
	{
		yield return new WaitForSecondsRealtime (delayTime);
		AudioSource_N.Stop ();
		AudioSource_N.clip = null;
		coinsEffect.gameObject.SetActive (false);
		Sequence s = DOTween.Sequence();
		s.Insert(0, BgImage.DOColor(alphaNormalColor, fadeOutTime));
		s.Insert(0, JackpotTitle.DOColor(alphaNormalColor, fadeOutTime));
		if (titleEffect != null) {
			s.Insert(0, titleEffect.DOColor(alphaNormalColor, fadeOutTime));
		}
		s.Insert(0, WinNumberText.gameObject.GetComponent<Text>().DOColor(alphaNormalColor, fadeOutTime));
		// Runs after the 1 s fade-out: hides the background and notifies listeners that the effect
		// ended.
		s.OnComplete(() => {
			IsJackpotEnd = true;
			BgImage.gameObject.SetActive(false);
			Dispatcher.Dispatch("JackpotWinEffectEnd");
		});
	}

}
