/*
 * Builds a word puzzle's letter slots from a list of strings, marks slots finished from saved
 * positions, and reports whether every lettered slot is done. Init must run first, because the
 * other two methods only read the list it fills.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class WordPuzzlePanel : MonoBehaviour
{
    public WordPuzzlePanelItem puzzleItemPrefab;
    public WordLetterMoveItem WordMoveItem;
    public int PuzzleIndex;

    List<WordPuzzlePanelItem> puzzleItemList = new List<WordPuzzlePanelItem>();

    void Start()
    {

    }

    public void Init(List<string> puzzleConfig)
    {
        // Builds only on the first call, and later calls leave the existing slots untouched
        // whatever config they pass.
        if (puzzleItemList.Count == 0)
        {
            for (int i = 0; i < puzzleConfig.Count; i++)
            {
                WordPuzzlePanelItem ins = Instantiate(puzzleItemPrefab);

                ins.transform.SetParent(transform, false);

                ins.MoveItem = WordMoveItem;
                ins.PuzzleIndex = PuzzleIndex;

                // An empty entry still adds a slot at its index, but that slot is never
                // initialised and keeps empty text, so CheckComplete skips it.
                if (puzzleConfig[i] != string.Empty)
                {
                    ins.Init(i, puzzleConfig[i]);
                    ins.RefreshItemState(WordPuzzlePanelItem.STATE.UNDONE);
                }

                puzzleItemList.Add(ins);

            }
        }
    }

    public void SetCompleteItems(List<int> posList) {
        for (int i = 0; i < posList.Count; i++)
        {
            // Positions past the slot count are ignored: with 3 slots, [0, 5] marks only slot 0 as
            // done.
            if (posList[i] < puzzleItemList.Count)
            {
                puzzleItemList[posList[i]].RefreshItemState(WordPuzzlePanelItem.STATE.DONE);
            }
        }
    }

    public bool CheckComplete()
    {
        // An empty list, or one holding only blank slots, counts as complete.
        bool isComplete = true;
        for (int i = 0; i < puzzleItemList.Count; i++)
        {
            if (puzzleItemList[i].ItemText != string.Empty && puzzleItemList[i].ItemState != WordPuzzlePanelItem.STATE.DONE) {
                isComplete = false;
                break;
            }
        }
        return isComplete;
    }
}
