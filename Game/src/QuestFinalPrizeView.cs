/*
 * Pops up the final quest prize. When the view opens, a coroutine reads the last entry of the
 * claimed-challenge list held in ClientBase and reveals its two rewards in turn, each as a pop-in
 * icon followed by a counter, and then pulses the collect button. OnCollect sends a prize claim
 * for that same entry's challenge_id, and IsCollected makes sure repeat taps send nothing more.
 * When no entry exists, OnCollect closes the view at once. OnBonusCollectProcess waits one frame
 * and then closes the view.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using ProtoMessage;
using UnityEngine;
using UnityEngine.UI;

public class QuestFinalPrizeView : PopupView
{
    public CoinCollectEffect CoinCollectEffect;

    public Image RewardImg1;
    public NumberStepWin RewardValue1;

    public Image RewardImg2;
    public NumberStepWin RewardValue2;

    public List<Sprite> RewardSprite;

    public GameObject CollectBtn;

    /// <summary>
    /// Reset on each show and set on the first collect tap, so only one claim request goes out per
    /// showing.
    /// </summary>
    private bool IsCollected;

	private void Start () {
	
	}

    public override void OnShowView()
    {
        IsCollected = false;
        base.OnShowView();
        
        this.StartCoroutine(OpenViewAnimation());
    }

    public override void OnCloseView()
    {
        base.OnCloseView();
    }

    protected IEnumerator OpenViewAnimation() {

        // Only the last challenge in the list is shown, which is the same entry OnCollect claims.
        if (ClientBase.ClaimUserQuestChallengeResp_N != null && ClientBase.ClaimUserQuestChallengeResp_N.challenge.Count > 0)
        {
            UserChallenge QuestInfo = ClientBase.ClaimUserQuestChallengeResp_N.challenge[ClientBase.ClaimUserQuestChallengeResp_N.challenge.Count - 1];

            // Running tweens are killed and every element is scaled to zero first, so a reopened
            // view starts hidden instead of resuming a previous reveal.
            CollectBtn.transform.DOKill();
            CollectBtn.transform.localScale = Vector3.zero;

            RewardImg1.transform.DOKill();
            RewardImg1.transform.localScale = Vector3.zero;

            RewardImg2.transform.DOKill();
            RewardImg2.transform.localScale = Vector3.zero;

            // Counters start at zero with empty text, so no number shows until its icon has popped
            // in.
            RewardValue1.SetToTar(0);
            RewardValue1.CurText.text = string.Empty;
            RewardValue2.SetToTar(0);
            RewardValue2.CurText.text = string.Empty;

            yield return new WaitForSeconds(1f);
            // Index is type minus one; types outside 1..sprite count are ignored.
            if (QuestInfo.reward1_type - 1 >= 0 && QuestInfo.reward1_type - 1 < RewardSprite.Count)
            {
                RewardImg1.sprite = RewardSprite[QuestInfo.reward1_type - 1];
            }
            // The icon overshoots to 0.9 in 0.15 s and then settles at 0.8 after that delay; the
            // second icon does the same at 0.6 and then 0.5.
            RewardImg1.transform.DOScale(0.9f, 0.15f);
            RewardImg1.transform.DOScale(0.8f, 0.05f).SetDelay(0.15f);

            yield return new WaitForSeconds(0.3f);
            // Type 1 shows the bare amount, e.g. 500; every other type shows a multiplier, e.g.
            // x3.
            if (QuestInfo.reward1_type == 1)
            {
                RewardValue1.format = "{0}";
            }
            else
            {
                RewardValue1.format = "x{0}";
            }
            RewardValue1.TarNumber = QuestInfo.reward1;
            RewardValue1.Speed = QuestInfo.reward1;

            // The waits are 1 s, then 0.3 s to the first counter, 1.2 s to the second icon, 0.3 s
            // to its counter and 1.2 s to the button, about 4 s in all.
            yield return new WaitForSeconds(1.2f);
            if (QuestInfo.reward2_type - 1 >= 0 && QuestInfo.reward2_type - 1 < RewardSprite.Count)
            {
                RewardImg2.sprite = RewardSprite[QuestInfo.reward2_type - 1];
            }
            RewardImg2.transform.DOScale(0.6f, 0.15f);
            RewardImg2.transform.DOScale(0.5f, 0.05f).SetDelay(0.15f);

            yield return new WaitForSeconds(0.3f);
            if (QuestInfo.reward2_type == 1)
            {
                RewardValue2.format = "{0}";
            }
            else
            {
                RewardValue2.format = "x{0}";
            }
            RewardValue2.TarNumber = QuestInfo.reward2;
            RewardValue2.Speed = QuestInfo.reward2;

            yield return new WaitForSeconds(1.2f);
            // The button grows to 1.05 over 0.5 s and then loops between 1 and 1.05 until the next
            // DOKill, such as the one on reopen; killing inside the callback clears the finished
            // tween before the loop starts.
            CollectBtn.transform.DOScale(1.05f, 0.5f).OnComplete(delegate
            {
                CollectBtn.transform.DOKill();
                CollectBtn.transform.DOScale(1f, 0.5f).SetLoops(-1, LoopType.Yoyo);
            });
        }

    }

    public void OnCollect()
    {
        if (!IsCollected)
        {
            IsCollected = true;
            if (ClientBase.ClaimUserQuestChallengeResp_N != null && ClientBase.ClaimUserQuestChallengeResp_N.challenge.Count > 0)
            {
                UserChallenge QuestInfo = ClientBase.ClaimUserQuestChallengeResp_N.challenge[ClientBase.ClaimUserQuestChallengeResp_N.challenge.Count - 1];
                // The view is not closed here; only the branch with no entry closes it directly.
                ClientGameSlot.Instance.Send_ClaimQuestChallengePrize(QuestInfo.challenge_id);
            }
            else
            {
                OnCloseView();
            }
        }
    }

    public IEnumerator OnBonusCollectProcess()
    {
        // Yielding a plain value resumes the coroutine on the next frame, so the close happens one
        // frame later.
        yield return 1;
        OnCloseView();
    }


}
