/*
 * Keeps the client's lottery state: ticket counts, reward strips for each tier, lottery shop items
 * grouped by tier, and the sprites used to draw rewards. Start joins the three per-tier puzzle
 * sprite lists into PuzzleImageDict, and GetItemImage later reads that dictionary together with
 * PuzzleCountDict, PuzzleOrderDict and ClientBase.PlayLotteryResp to pick a sprite.
 * SetRewardStripList rebuilds LotteryRewardStrips from ClientBase.JoinLotteryResp, so it has to
 * run after that response is stored. SetLotteryShopItems does the same for LotteryItemDict from
 * ClientBase.StoreItemsResp_N.
 */
using System;
using System.Collections.Generic;
using ProtoMessage;
using UnityEngine;

public class LotteryManager : MonoBehaviour
{
	public static LotteryManager Instance;

	/// <summary>
	/// NONE is 0, so casting the ints 1, 2 and 3 to this enum gives BRONZE, SILVER and GOLD;
	/// GetItemImage relies on this when it casts a puzzle reward value.
	/// </summary>
	public enum TicketLevel
	{
		NONE,
		BRONZE,
		SILVER,
		GOLD
	}

	public bool CanSpin = true;

	//뽑기 결과를 장식하는 Puzzle 목록
	public Dictionary<LotteryManager.TicketLevel, List<int>> PuzzleOrderDict = new Dictionary<LotteryManager.TicketLevel, List<int>>
	{
		{
			LotteryManager.TicketLevel.BRONZE,
			new List<int>{1, 2, 3, 4}
		},
		{
			LotteryManager.TicketLevel.SILVER,
			new List<int>{1, 2, 3, 4}
		},
		{
			LotteryManager.TicketLevel.GOLD,
			new List<int>{1, 2, 3, 4}
		}
	};

	//뽑기 결과를 장식해주는 Puzzle의 개수를 Dictionary형태로 담는다.
	public Dictionary<LotteryManager.TicketLevel, int> PuzzleCountDict = new Dictionary<LotteryManager.TicketLevel, int>
	{
		{
			LotteryManager.TicketLevel.BRONZE,
			1
		},
		{
			LotteryManager.TicketLevel.SILVER,
			1
		},
		{
			LotteryManager.TicketLevel.GOLD,
			1
		}
	};

	public Dictionary<LotteryManager.TicketLevel, long> PuzzleRewardDict = new Dictionary<TicketLevel, long>()
	{
		{TicketLevel.BRONZE, 0},
		{TicketLevel.SILVER, 0},
		{TicketLevel.GOLD, 0}
	};
	
	//뽑기의 무료 횟수를 나타냄.
	public int FreeTicketProgress;
	
	//뽑기 별 보상들 담았음
	public Dictionary<LotteryManager.TicketLevel, List<LotteryRewardItem>> LotteryRewardStrips = new Dictionary<TicketLevel, List<LotteryRewardItem>>()
	{
		{TicketLevel.BRONZE, new List<LotteryRewardItem>()},
		{TicketLevel.SILVER, new List<LotteryRewardItem>()},
		{TicketLevel.GOLD, new List<LotteryRewardItem>()}
	};

	//뽑기 상품 이미지 리스트
	public List<Sprite> RewardImageList = new List<Sprite>();
	public List<Sprite> BronzePuzzleImageList = new List<Sprite>();
	public List<Sprite> SilverPuzzleImageList = new List<Sprite>();
	public List<Sprite> GoldPuzzleImageList = new List<Sprite>();
	/// <summary>
	/// Starts empty and is filled in Start. The lists are added by reference, so later changes to
	/// the three sprite lists show through here.
	/// </summary>
	public Dictionary<LotteryManager.TicketLevel, List<Sprite>> PuzzleImageDict = new Dictionary<TicketLevel, List<Sprite>>();

	//나의 티켓 수를 나타냄
	public Dictionary<LotteryManager.TicketLevel, long> TicketCountDict = new Dictionary<LotteryManager.TicketLevel, long>()
	{
		{LotteryManager.TicketLevel.BRONZE, 0}, 
		{LotteryManager.TicketLevel.SILVER, 0}, 
		{LotteryManager.TicketLevel.GOLD, 0}
	};

	public Dictionary<LotteryManager.TicketLevel, List<Item>> LotteryItemDict = new Dictionary<TicketLevel, List<Item>>()
	{
		{LotteryManager.TicketLevel.BRONZE, new List<Item>()}, 
		{LotteryManager.TicketLevel.SILVER, new List<Item>()}, 
		{LotteryManager.TicketLevel.GOLD, new List<Item>()}
	};

	public TimeSpan FreeTicketCountDownTime;

	protected void Awake()
	{
	}

	private void Start()
	{
		// The guard stops Dictionary.Add from throwing on duplicate keys when the dictionary
		// already has entries.
		if (PuzzleImageDict.Count == 0)
		{
			PuzzleImageDict.Add(TicketLevel.BRONZE, BronzePuzzleImageList);
			PuzzleImageDict.Add(TicketLevel.SILVER, SilverPuzzleImageList);
			PuzzleImageDict.Add(TicketLevel.GOLD, GoldPuzzleImageList);
		}
	}

	private void Update()
	{
	}
	
	//뽑기 보상을 알려주는 이미지 (ex. 구리티켓, 꿀, 퍼즐 등)
	public Sprite GetItemImage(TicketLevel ticketLevel, RewardType prizeType, int value, bool hasGetResult, bool isRandomPuzzle)
	{
		switch (prizeType)
		{
			case RewardType.PuzzlePiece:
				int puzzleCount = 1;
				// For puzzle pieces the reward value is read as a ticket level. A value of 0, or
				// one with no entry, keeps the count at 1.
				if (0 < value && PuzzleCountDict.ContainsKey((TicketLevel)value))
				{
					puzzleCount = PuzzleCountDict[(TicketLevel)value];
				}

				// When the last play result awarded this same value, one piece is taken off. For
				// example, a count of 1 becomes 0, so order entry 0 (puzzle 1) is chosen below.
				if (hasGetResult && ClientBase.PlayLotteryResp.reward_num == value)
				{
					puzzleCount--;
				}

				if (isRandomPuzzle)
				{
					if (0 < value && PuzzleOrderDict.ContainsKey((TicketLevel)value) && puzzleCount < PuzzleOrderDict[(TicketLevel)value].Count)
					{
						// The int overload of Random.Range excludes its upper bound. With count 1
						// and order {1,2,3,4}, it picks entry 1 to 3, which means puzzle 2, 3 or
						// 4.
						int orderIndex = PuzzleOrderDict[(TicketLevel)value][UnityEngine.Random.Range(puzzleCount, PuzzleOrderDict[(TicketLevel)value].Count)];
						// Order entries are 1-based puzzle numbers, so 1 is subtracted to get the
						// sprite index.
						if (PuzzleImageDict.ContainsKey((TicketLevel)value) && orderIndex - 1 < PuzzleImageDict[(TicketLevel)value].Count)
						{
							return PuzzleImageDict[(TicketLevel)value][orderIndex - 1];
						}
					}
				}
				else
				{
					if (0 < value && PuzzleOrderDict.ContainsKey((TicketLevel)value) && puzzleCount < PuzzleOrderDict[(TicketLevel)value].Count)
					{
						int orderIndex = PuzzleOrderDict[(TicketLevel)value][puzzleCount];
						if (PuzzleImageDict.ContainsKey((TicketLevel)value) && orderIndex - 1 < PuzzleImageDict[(TicketLevel)value].Count)
						{
							return PuzzleImageDict[(TicketLevel)value][orderIndex - 1];
						}
					}
				}

				break;
			default:
				// Other reward types index RewardImageList by the enum's integer value.
				if ((int)prizeType < RewardImageList.Count)
				{
					return RewardImageList[(int)prizeType];
				}

				break;
		}

		// Null means no sprite matched, for example when a list is too short.
		return null;
	}
	
	//서버로부터 받은 뽑기 보상을 초기화해줌.
	public void SetRewardStripList()
	{
		if(null == ClientBase.JoinLotteryResp)
			return;
		
		// A tier is rebuilt only when all three of its lists are non-empty. Only their first
		// string is used, and it holds comma-separated values.
		if (0 < ClientBase.JoinLotteryResp.copper_num.Count && 0 < ClientBase.JoinLotteryResp.copper_reel.Count && 0 < ClientBase.JoinLotteryResp.copper_type.Count)
		{
			string[] copperValueStr = ClientBase.JoinLotteryResp.copper_num[0].Split(',');
			string[] copperIndexStr = ClientBase.JoinLotteryResp.copper_reel[0].Split(',');
			string[] copperTypeStr = ClientBase.JoinLotteryResp.copper_type[0].Split(',');
			SetRewardStrip(TicketLevel.BRONZE, copperValueStr, copperIndexStr, copperTypeStr);
		}

		if (0 < ClientBase.JoinLotteryResp.silver_num.Count && 0 < ClientBase.JoinLotteryResp.silver_reel.Count && 0 < ClientBase.JoinLotteryResp.silver_type.Count)
		{
			string[] silverValueStr = ClientBase.JoinLotteryResp.silver_num[0].Split(',');
			string[] silverIndexStr = ClientBase.JoinLotteryResp.silver_reel[0].Split(',');
			string[] silverTypeStr = ClientBase.JoinLotteryResp.silver_type[0].Split(',');
			SetRewardStrip(TicketLevel.SILVER, silverValueStr, silverIndexStr, silverTypeStr);
		}

		if (0 < ClientBase.JoinLotteryResp.gold_num.Count && 0 < ClientBase.JoinLotteryResp.gold_reel.Count && 0 < ClientBase.JoinLotteryResp.gold_type.Count)
		{
			string[] goldValueStr = ClientBase.JoinLotteryResp.gold_num[0].Split(',');
			string[] goldIndexStr = ClientBase.JoinLotteryResp.gold_reel[0].Split(',');
			string[] goldTypeStr = ClientBase.JoinLotteryResp.gold_type[0].Split(',');
			SetRewardStrip(TicketLevel.GOLD, goldValueStr, goldIndexStr, goldTypeStr);
		}
	}
	
	//서버로부터 받은 뽑기 보상을 초기화해줌.
	protected void SetRewardStrip(TicketLevel level, string[] valueList, string[] indexList, string[] typeList)
	{
		// The strip is cleared and rebuilt. Positions missing from the reel or type lists are
		// dropped. For example, values "5,10", reels "0,1" and types "2" give one item. Text that
		// is not numeric makes Convert.ToInt32 throw.
		LotteryRewardStrips[level].Clear();

		for (int i = 0; i < valueList.Length; i++)
		{
			if (indexList.Length > i && typeList.Length > i)
			{
				LotteryRewardStrips[level].Add(new LotteryRewardItem()
				{
					index = Convert.ToInt32(indexList[i]),
					type = (RewardType) Convert.ToInt32(typeList[i]),
					value = Convert.ToInt32(valueList[i]),
				});
			}
		}
	}

	/// <summary>
	/// Sorts store items into tiers by iap_id substring, then orders each tier by ascending price.
	/// </summary>
	public void SetLotteryShopItems()
	{
		foreach (KeyValuePair<TicketLevel, List<Item>> pair in LotteryItemDict)
		{
			pair.Value.Clear();
		}

		List<Item> itemList = ClientBase.StoreItemsResp_N.items;
		for (int i = 0; i < itemList.Count; i++)
		{
			// The checks run in this order, so an id that contains more than one marker goes to
			// the first tier it matches.
			if (itemList[i].iap_id.Contains("Lottery_1_"))
				LotteryItemDict[TicketLevel.BRONZE].Add(itemList[i]);
			else if (itemList[i].iap_id.Contains("Lottery_2_"))
				LotteryItemDict[TicketLevel.SILVER].Add(itemList[i]);
			else if (itemList[i].iap_id.Contains("Lottery_3_"))
				LotteryItemDict[TicketLevel.GOLD].Add(itemList[i]);
		}
		
		foreach (KeyValuePair<TicketLevel, List<Item>> pair in LotteryItemDict)
        {
        	// List.Sort is not stable, so items with equal prices may end up in any order.
        	pair.Value.Sort((p1, p2) => p1.price.CompareTo(p2.price));
        }
	}
}
