/*
 * Shows a prize table for three ticket tiers, filled from ConfigSettingModel's lottery prize table
 * the first time the view opens. Each config row's Type selects a list of label Texts and a puzzle
 * mark Image under the same key, so every row's Type must be Bronze, Silver or Gold. Later
 * showings keep the filled labels because IsInit skips the refresh, so config changes after the
 * first showing do not appear.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LotteryPrizeTableView : MonoBehaviour
{
    public List<Text> BronzePrizeList;
    public List<Text> SilverPrizeList;
    public List<Text> GoldPrizeList;
    public Image BronzePuzzleMark;
    public Image SilverPuzzleMark;
    public Image GoldPuzzleMark;

    public Image MaskLayer;
    public GameObject ImageBg;

    private bool IsInit = false;
    private Dictionary<string, List<Text>> PrizeTableDict = new Dictionary<string, List<Text>>();
    private Dictionary<string, Image> PuzzleConfigDict = new Dictionary<string, Image>();

    const string TYPE_BRONZE = "Bronze";
    const string TYPE_SILVER = "Silver";
    const string TYPE_GOLD = "Gold";

    // Use this for initialization
    void Start()
    {

    }

    public void OnShowView()
    {
        gameObject.SetActive(true);

        RefreshContent();

        MaskLayer.color = Vector4.zero;
        MaskLayer.DOFade(0.85f, 0.4f);

        ImageBg.transform.DOKill();
        ImageBg.transform.localScale = Vector3.zero;
        // SetUpdate(true) lets the opening scale run even when timeScale is 0.
        ImageBg.transform.DOScale(Vector3.one, 0.45f).SetEase(Ease.OutBack).SetUpdate(true);
    }

    private void RefreshContent()
    {
        if (IsInit)
        {
            return;
        }

        // The Count checks keep the Add calls from throwing on duplicate keys.
        if (PrizeTableDict.Count == 0)
        {
            PrizeTableDict.Add(TYPE_BRONZE, BronzePrizeList);
            PrizeTableDict.Add(TYPE_SILVER, SilverPrizeList);
            PrizeTableDict.Add(TYPE_GOLD, GoldPrizeList);
        }

        if (PuzzleConfigDict.Count == 0)
        {
            PuzzleConfigDict.Add(TYPE_BRONZE, BronzePuzzleMark);
            PuzzleConfigDict.Add(TYPE_SILVER, SilverPuzzleMark);
            PuzzleConfigDict.Add(TYPE_GOLD, GoldPuzzleMark);
        }

        List<LotteryPrizeTable> dataList = ConfigSettingModel.Instance.LotteryPrizeTableList.LotteryPrizeTable;
        string type = string.Empty;
        for (int i = 0; i < dataList.Count; i++)
        {
            type = dataList[i].Type;
            // The indexer throws KeyNotFoundException for a Type outside the three keys; the null
            // check only skips a tier whose list was never assigned.
            if (PrizeTableDict[type] != null)
            {
                // Each tier's list needs at least six Texts in this order: chips, bronze, silver
                // and gold tickets, hourly bonus, then index 5, which swaps with the puzzle mark.
                PrizeTableDict[type][0].text = dataList[i].Chips;
                PrizeTableDict[type][1].text = dataList[i].BronzeTicket;
                PrizeTableDict[type][2].text = dataList[i].SilverTicket;
                PrizeTableDict[type][3].text = dataList[i].GoldTicket;
                PrizeTableDict[type][4].text = dataList[i].Hourlybonus;
                // Puzzle "1" hides the sixth label and shows the tier's puzzle mark; any other
                // value does the reverse.
                if (dataList[i].Puzzle == "1")
                {
                    PrizeTableDict[type][5].gameObject.SetActive(false);
                    PuzzleConfigDict[type].gameObject.SetActive(true);
                }
                else
                {
                    PrizeTableDict[type][5].gameObject.SetActive(true);
                    PuzzleConfigDict[type].gameObject.SetActive(false);
                }
            }
        }

        IsInit = true;
    }

    public void OnCloseView()
    {
		AudioManager.PlayOnShoot("btn");
        MaskLayer.DOFade(0f, 0.4f);
        ImageBg.transform.DOScale(0f, 0.4f).SetEase(Ease.InBack).OnComplete(() =>
        {
            gameObject.SetActive(false);
        });
    }
}
