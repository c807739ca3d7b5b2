public class SpinEventData : IEventData {
	/// <summary>
	/// 游戏ID
	/// </summary>
    public string GameName;

	/// <summary>
	/// bet倍数
	/// </summary>
	public int BetIndex;


	/// <summary>
	/// 押注
	/// </summary>
	public long Bet;

	/// <summary>
	/// 押注倍数
	/// </summary>
	public long BetMultiplier;

	/// <summary>
	/// 线数
	/// </summary>
    public int BetLine;

	/// <summary>
	/// 开始Spin
	/// </summary>
    public bool IsSpinning;

	/// <summary>
	/// 收到消息，取得获赢
	/// </summary>
    public bool IsSpinResult;

	/// <summary>
	/// Spin的获赢 
	/// </summary>
    public long SpinResultWin;

	/// <summary>
	/// 圆盘转动结束
	/// </summary>
    public bool IsSpinningEnd;

	/// <summary>
	/// 是否礼物数据
	/// </summary>
	public bool IsGiftSymbolData;

	/// <summary>
	/// 礼物Bonus
	/// </summary>
	public int GiftBonus;

	/// <summary>
	/// 礼物动画开始
	/// </summary>
	public bool IsGiftSymbolEffect;

	/// <summary>
	/// 礼物动画播放完成
	/// </summary>
	public bool IsGiftSymbolEffectComplete;

	/// <summary>
	/// 是否免费spin次数设定
	/// </summary>
	public bool IsFreeSpinData;

	/// <summary>
	/// 免费Spin追加类型
	/// </summary>
	public int InFreeSpinType;

	/// <summary>
	/// 免费Spin类型
	/// </summary>
	public int FreeSpinType;

	/// <summary>
	/// 免费Spin追加次数
	/// </summary>
	public int FreeSpinCountAdd;
	
	/// <summary>
	/// 免费播放动画开始
	/// </summary>
    public bool IsFreeSpinEffect;

	/// <summary>
	/// 免费播放动画完成
	/// </summary>
    public bool IsFreeSpinEffectComplete;

	/// <summary>
	/// 是否大线连线数据
	/// </summary>
	public bool IsLineBigData;

	/// <summary>
	/// 大线连线动画开始
	/// </summary>
    public bool IsLineBigEffect;

	/// <summary>
	/// 大线连线动画播放完成
	/// </summary>
    public bool IsLineBigEffectComplete;

	/// <summary>
	/// 是否小额BigWin
	/// </summary>
	public bool IsBigWinSmall;

	/// <summary>
	/// 是否BigWin动画数据
	/// </summary>
	public bool IsBigWinData;

	/// <summary>
	/// 大额BigWin动画开始
	/// </summary>
    public bool IsBigWinEffect;

	/// <summary>
	/// BigWin的类型
	/// </summary>
	public int BigWinType;

	/// <summary>
	/// BigWin的金额
	/// </summary>
	public long BigWinAmount;

	/// <summary>
	/// 大额BigWin动画播放完成 
	/// </summary>
    public bool IsBigWinEffectComplete;

	/// <summary>
	/// 是否LevelUp数据
	/// </summary>
	public bool IsLevelUpData;

	/// <summary>
	/// 是否LevelUp动画开始
	/// </summary>
	public bool IsLevelUpEffect;

	/// <summary>
	/// 是否LevelUp动画展示完成
	/// </summary>
	public bool IsLevelUpEffectComplete;

	/// <summary>
	/// 是否破产
	/// </summary>
	public bool IsBankruptData;

	/// <summary>
	/// 是否破产动画展示完成
	/// </summary>
	public bool IsBankruptEffectComplete;

	/// <summary>
	/// 免费Spin进入如果被继续
	/// </summary>
	public bool IsFreeSpinContinue;


	/// <summary>
	/// 之前是否是免费Spin
	/// </summary>
    public bool IsFreeSpinEver;

	/// <summary>
	/// 是否在免费Spin
	/// </summary>
    public bool IsFreeSpin;

	/// <summary>
	/// 免费Spin剩余的次数
	/// </summary>
    public int FreeSpinCount;

	/// <summary>
	/// 免费Spin总共的次数
	/// </summary>
    public int FreeSpinCountSum;

	/// <summary>
	/// 免费Spin总共的赢
	/// </summary>
    public long FreeSpinAmountSum;

	/// <summary>
	/// 免费Spin转动中
	/// </summary>
    public bool IsFreeSpinning;

	/// <summary>
	/// 特殊免费Spin转动中
	/// </summary>
    public bool IsSpecialFreeSpinning;

	/// <summary>
	/// 自动Spin 
	/// </summary>
    public bool IsAutoSpin;

	/// <summary>
	/// 自动Spin剩余次数
	/// -1 为无限Spin
	/// </summary>
    public int AutoSpinCount;

	/// <summary>
	/// 可否Bet
	/// </summary>
    public bool CanChangeBet;

	/// <summary>
	/// 是否是DoubleWin可能
	/// </summary>
	public bool IsDoubleWin;

	/// <summary>
	/// 初期化Alpha
	/// </summary>
	public bool IsIntialAlpha;
	/// <summary>
	/// 初期化Alpha的值
	/// </summary>
	public float IntialAlpha;


	/// <summary>
	/// Resets every field Intial lists to a fresh-spin state, so a reused instance carries no flags
	/// from the last spin.
	/// </summary>
	public void Intial()
	{
		// GameName resets to an empty string, not null, so string calls on it do not throw.
		GameName = string.Empty;
		BetIndex = 0;
		Bet = 0;
		BetMultiplier = 0;
		// BetLine resets to -1, not 0.
		BetLine = -1;
		IsSpinning = false;
		IsSpinResult = false;
		SpinResultWin = 0;
		IsSpinningEnd = false;
		IsGiftSymbolData = false;
		GiftBonus = 0;
		IsGiftSymbolEffect = false;
		IsGiftSymbolEffectComplete = false;
		IsFreeSpinData = false;
		FreeSpinCountAdd = 0;
		InFreeSpinType = 0;
		FreeSpinType = 0;
		IsFreeSpinEffect = false;
		IsFreeSpinEffectComplete = false;
		IsLineBigData = false;
		IsLineBigEffect = false;
		IsLineBigEffectComplete = false;
		IsBigWinSmall = false;
		IsBigWinData = false;
		IsBigWinEffect = false;
		BigWinType = 0;
		BigWinAmount = 0;
		IsBigWinEffectComplete = false;
		IsLevelUpData = false;
		IsLevelUpEffect = false;
		IsLevelUpEffectComplete = false;
		IsBankruptData = false;
		IsBankruptEffectComplete = false;
		IsFreeSpinContinue = false;
		IsFreeSpinEver = false;
		IsFreeSpin = false;
		FreeSpinCount = 0;
		FreeSpinCountSum = 0;
		IsFreeSpinning = false;
		IsSpecialFreeSpinning = false;
		IsAutoSpin = false;
		// 0 means no auto spin. Only -1 means unlimited.
		AutoSpinCount = 0;
		// CanChangeBet resets to true, so betting is open again after a reset.
		CanChangeBet = true;
		IsDoubleWin = false;
		IsIntialAlpha = false;
		IntialAlpha = 0;
	}
}
