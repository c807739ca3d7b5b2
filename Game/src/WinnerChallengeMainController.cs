/*
 * Holds the scene's winner-challenge views and exposes itself through the static Instance from
 * Awake until OnDestroy. In Awake it subscribes to the server's prize-claim event. If the active
 * challenge's chips already reach need_chip at that point, it requests that claim straight away.
 * Each claim event then opens the reward view with the step id and chips the event carries.
 */
using UnityEngine;
using ProtoMessage;

public class WinnerChallengeMainController : MonoBehaviour

{
    public static WinnerChallengeMainController Instance;

    public WinnerChallengeAdView WinnerChallengeAdView_N;
    public WinnerChallengeView WinnerChallengeView_N;
    public WinnerChallengeRewardView WinnerChallengeRewardView_N;

    public void Awake()
    {
        Instance = this;
        Dispatcher.Register("Svr_ClaimWinnerChallengePrize", new Dispatcher.DispatchEventHandler(OnClaimWinnerChallengePrize));

        if (ClientBase.UserWinnerChallengeResp_N != null &&
            ClientBase.UserWinnerChallengeActiveIndex < ClientBase.UserWinnerChallengeResp_N.winnerChallenge.Count)
        {
            WinnerChallenge TempWinnerChallenge = ClientBase.UserWinnerChallengeResp_N.winnerChallenge[ClientBase.UserWinnerChallengeActiveIndex];
            if (TempWinnerChallenge != null && TempWinnerChallenge.chip >= TempWinnerChallenge.need_chip)
            {
                ClientGameSlot.Instance.ClaimWinnerChallengePrize(TempWinnerChallenge.id);
            }
        }
    }

    void Start()
    {
    }

    public void OnDestroy()
    {
        // A new delegate for the same method and target compares equal, so this removes the
        // handler that Awake added.
        Dispatcher.Unregister("Svr_ClaimWinnerChallengePrize", new Dispatcher.DispatchEventHandler(OnClaimWinnerChallengePrize));
        Instance = null;
    }

    public void OnShowWinnerChallengeView()
    {
        WinnerChallengeView_N.OnShowView();
    }

    public IEventData OnClaimWinnerChallengePrize(IEventData EventData)
    {
        if (EventData != null)
        {
            // A null payload shows nothing; any other payload is cast, so it must be
            // WinnerChallengeRewardEventData or the cast throws.
            WinnerChallengeRewardEventData TempWinnerChallengeReward = (WinnerChallengeRewardEventData)EventData;
            WinnerChallengeRewardView_N.OnShowView(TempWinnerChallengeReward.id, TempWinnerChallengeReward.chips);
        }
        return null;
    }

}
