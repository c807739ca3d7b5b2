/*
 * Offers a rewarded video before it plays. PreloadBackground picks a random RewardAdUIConfig,
 * which supplies the background image prefix and the text and button layout. OnShowView builds the
 * background path from that config plus a suffix for each place, applies the comma-separated
 * colours and positions, and shows texts specific to the place. It also randomises which close
 * button appears and the watch-button label, and dispatches "SpinAutoStop". Watching calls
 * PlayVideoAd and declining calls CloseVideoAd plus follow-ups for each place. Both paths end in
 * CloseView, which hides the view, clears RewardAdController.IsShow and preloads a new config.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class RewardAdView : MonoBehaviour
{
	private RewardAdManager.RewardAdPlace curPlace;

	public Image MaskLayer;

	public GameObject ContentPanel;

	public RawImage BgRawImage;

	public Text AddWinningText;

	public Text NextSpinText;

	public Button CloseBtn1;

	public Button CloseBtn2;

	public Button WatchBtn;

	public Text WatchBtnText;

	private string BgWebUrl = string.Empty;

	private RewardAdUIConfig UIConfig;

	private int addWinningPercent;

	/// <summary>
	/// Maps each place to a background suffix; any place not listed falls back to the "common"
	/// entry for none.
	/// </summary>
	private Dictionary<RewardAdManager.RewardAdPlace, string> BgNameDict = new Dictionary<RewardAdManager.RewardAdPlace, string>
	{
		{
			RewardAdManager.RewardAdPlace.none,
			"common"
		},
		{
			RewardAdManager.RewardAdPlace.rewarded_addwinning,
			"addwinning"
		},
		{
			RewardAdManager.RewardAdPlace.rewarded_daily,
			"daily"
		},
		{
			RewardAdManager.RewardAdPlace.rewarded_doublenextspin,
			"doublenextspin_guaranteed"
		}
	};

	private List<string> watchBtnTextList = new List<string>
	{
		"GREAT!",
		"ENJOY!",
		"CLAIM!"
	};

	public int AddWinningPercent => addWinningPercent;

	private void Start()
	{
	}

	public void SetAddWinningPercent(int percent)
	{
		addWinningPercent = percent;
	}

	public void OnShowView(RewardAdManager.RewardAdPlace place)
	{
		curPlace = place;
		// The first showing picks a config here; after that, CloseView picks one each time the
		// view closes.
		if (UIConfig == null)
		{
			PreloadBackground();
		}
		string bgName = BgNameDict[RewardAdManager.RewardAdPlace.none];
		if (BgNameDict.ContainsKey(place))
		{
			bgName = BgNameDict[place];
		}
		// Clears the texture and makes it transparent so the previous background is not visible
		// while the new one loads.
		BgRawImage.texture = null;
		BgRawImage.color = new Vector4(1f, 1f, 1f, 0f);
		// For example, config Image "blue" with place rewarded_daily gives
		// "RewardAd/blue_daily.png".
		BgWebUrl = $"RewardAd/{UIConfig.Image}_{bgName}.png";
		WebImageManager.Instance.SetAsyncImage(BgWebUrl, BgRawImage);
		AddWinningText.fontSize = UIConfig.TextFont;
		// Expects "R,G,B" with values from 0 to 255. For example, "255,51,0" becomes (1, 0.2, 0,
		// 1). Any other number of parts leaves the colour unchanged, and float.Parse uses the
		// current culture.
		string[] array = UIConfig.TextColor.Split(',');
		if (array.Length == 3)
		{
			AddWinningText.color = new Color(float.Parse(array[0]) / 255f, float.Parse(array[1]) / 255f, float.Parse(array[2]) / 255f, 1f);
		}
		// Expects "x,y" as a local position, such as "0,-120"; any other number of parts keeps the
		// current position.
		string[] array2 = UIConfig.TextPos.Split(',');
		if (array2.Length == 2)
		{
			AddWinningText.transform.localPosition = new Vector3(float.Parse(array2[0]), float.Parse(array2[1]));
		}
		NextSpinText.fontSize = UIConfig.NextSpinTextFont;
		string[] array3 = UIConfig.NextSpinTextColor.Split(',');
		if (array3.Length == 3)
		{
			NextSpinText.color = new Color(float.Parse(array3[0]) / 255f, float.Parse(array3[1]) / 255f, float.Parse(array3[2]) / 255f, 1f);
		}
		string[] array4 = UIConfig.NextSpinTextPos.Split(',');
		if (array4.Length == 2)
		{
			NextSpinText.transform.localPosition = new Vector3(float.Parse(array4[0]), float.Parse(array4[1]));
		}
		string[] array5 = UIConfig.CloseBtn1Pos.Split(',');
		if (array5.Length == 2)
		{
			CloseBtn1.transform.localPosition = new Vector3(float.Parse(array5[0]), float.Parse(array5[1]));
		}
		string[] array6 = UIConfig.CloseBtn2Pos.Split(',');
		if (array6.Length == 2)
		{
			CloseBtn2.transform.localPosition = new Vector3(float.Parse(array6[0]), float.Parse(array6[1]));
		}
		string[] array7 = UIConfig.WatchBtnPos.Split(',');
		if (array7.Length == 2)
		{
			WatchBtn.transform.localPosition = new Vector3(float.Parse(array7[0]), float.Parse(array7[1]));
		}
		if (place == RewardAdManager.RewardAdPlace.rewarded_addwinning)
		{
			// Each showing of the add-winning offer increments the manager's count and records
			// today's local date as yyyy-MM-dd.
			RewardAdManager.Instance.AddWinningAdCount++;
			UserModel.Instance.AddWinningAdShowDate = DateTime.Now.ToString("yyyy-MM-dd");
			// The percent is the value passed to SetAddWinningPercent, and it stays 0 if that
			// method was never called.
			AddWinningText.text = $"{addWinningPercent}% ({UIExtension.NormalNumberString(RewardAdManager.Instance.AddWinningNumber)} Credits)";
			AddWinningText.gameObject.SetActive(value: true);
		}
		else
		{
			AddWinningText.gameObject.SetActive(value: false);
		}
		if (place == RewardAdManager.RewardAdPlace.rewarded_doublenextspin)
		{
			NextSpinText.text = $"( {RewardAdManager.Instance.DoubleNextSpinExBonus} GUARANTEED )";
			NextSpinText.gameObject.SetActive(value: true);
		}
		else
		{
			NextSpinText.gameObject.SetActive(value: false);
		}
		// Range(1, 100) on ints gives 1 to 99. The 49 even values show close button 1 and the 50
		// odd values show close button 2.
		if ((UnityEngine.Random.Range(1, 100) & 1) == 0)
		{
			CloseBtn1.gameObject.SetActive(value: true);
			CloseBtn2.gameObject.SetActive(value: false);
		}
		else
		{
			CloseBtn1.gameObject.SetActive(value: false);
			CloseBtn2.gameObject.SetActive(value: true);
		}
		// Range(1, 99) gives 1 to 98, taken modulo 3. For example, 1 gives "ENJOY!", 2 gives
		// "CLAIM!" and 3 gives "GREAT!".
		WatchBtnText.text = watchBtnTextList[UnityEngine.Random.Range(1, 99) % watchBtnTextList.Count];
		base.gameObject.SetActive(value: true);
		WatchBtn.interactable = true;
		MaskLayer.color = Vector4.zero;
		MaskLayer.DOFade(0.85f, 0.4f);
		ContentPanel.transform.localScale = Vector3.zero;
		// Kills a close tween still in progress so its OnComplete (hide, clear IsShow, preload)
		// does not run after the view reopens.
		ContentPanel.transform.DOKill();
		ContentPanel.transform.DOScale(1f, 0.4f).SetEase(Ease.OutBack);
		Dispatcher.Dispatch("SpinAutoStop");
	}

	public void PreloadBackground()
	{
		List<RewardAdUIConfig> rewardAdUIConfig = ConfigSettingModel.Instance.RewardAdUIConfigList.RewardAdUIConfig;
		// The int overload excludes Count, so every entry can be picked; the list must not be
		// empty.
		int index = UnityEngine.Random.Range(0, rewardAdUIConfig.Count);
		UIConfig = rewardAdUIConfig[index];
		foreach (KeyValuePair<RewardAdManager.RewardAdPlace, string> bgName in BgNameDict)
		{
			BgWebUrl = $"RewardAd/{UIConfig.Image}_{bgName.Value}.png";
			// Requests every place's background for the chosen config without a target image,
			// before any of them is displayed.
			WebImageManager.Instance.SetAsyncImage(BgWebUrl, (Image)null);
		}
	}

	public void OnShowRewardAd()
	{
		// Disabled so a second tap cannot request another video while the panel closes.
		WatchBtn.interactable = false;
		RewardAdManager.Instance.PlayVideoAd(curPlace);
		CloseView();
	}

	public void OnCloseView()
	{
		RewardAdManager.Instance.CloseVideoAd(curPlace);
		if (curPlace == RewardAdManager.RewardAdPlace.rewarded_doublenextspin)
		{
			RewardAdManager.Instance.StartDoubleNextSpinCoolDown();
		}
		// Declining the daily offer also plays the daily interstitial when the manager allows it.
		if (curPlace == RewardAdManager.RewardAdPlace.rewarded_daily && RewardAdManager.Instance.CheckCanShowAd(RewardAdManager.RewardAdPlace.intersititial_daily))
		{
			RewardAdManager.Instance.PlayAd(RewardAdManager.RewardAdPlace.intersititial_daily);
		}
		CloseView();
	}

	public void CloseView()
	{
		// Runs on both the watch and decline paths. It clears the fortune-booster flag and starts
		// its cooldown only for the add-winning place.
		if (curPlace == RewardAdManager.RewardAdPlace.rewarded_addwinning && RewardAdManager.Instance.isForuneBooster)
		{
			RewardAdManager.Instance.isForuneBooster = false;
			RewardAdManager.Instance.StartFortuneBoostAddWinCooldownTime();
		}
		AudioManager.PlayOnShoot("btn");
		ContentPanel.transform.DOScale(0f, 0.4f).SetEase(Ease.InBack).OnComplete(delegate
		{
			base.gameObject.SetActive(value: false);
			RewardAdController.IsShow = false;
			// Picks the next random config after hiding, so the next showing may use a different
			// layout.
			PreloadBackground();
		});
	}
}
