/*
 * Drives one letter slot of a puzzle. Init loads its letter and matching sprite and sets up its
 * drop area, and RefreshItemState swaps between the undone and done panels. A drop reported by the
 * drop area, hooked up in Start, fills the slot when the dragged letter matches.
 */
using System;
using UnityEngine;
using UnityEngine.UI;


public class WordPuzzlePanelItem : MonoBehaviour
{
    public GameObject UndonePanel;
    public GameObject DonePanel;
    public Text TextLetterUndone;
    public Image ImageLetterDone;
    public int ItemIndex;
    public int PuzzleIndex;
    public AudioClip PutLetterAu;
    public WordDropAreaItem DropAreaItem;
    public WordLetterMoveItem MoveItem;

    /// <summary>
    /// Stays NONE for slots the panel never initialises; the panel sets initialised ones to UNDONE.
    /// </summary>
    public STATE ItemState = STATE.NONE;
    public string ItemText = string.Empty;

    /// <summary>
    /// 物品状态
    /// </summary>
    public enum STATE
    {
        NONE,
        UNDONE,
        DONE,
    }

    void Start()
    {
        DropAreaItem.OnDropItem = OnDropItem;
    }

    public void Init(int index, string text) {
        ItemIndex = index;
        ItemText = text;
        TextLetterUndone.text = text;

        if (text != string.Empty)
        {
            // The sprite name uses the lower-cased letter, so "A" and "a" load the same sprite.
            ImageLetterDone.sprite = PPTextureManage.getInstance().LoadAtlasSprite("Textures/Activity/WordPuzzle/WordPuzzleResource", "word_puzzle_letter_" + text.ToLower());
            ImageLetterDone.SetNativeSize();
        }

        DropAreaItem.Init(index, text);
    }

    public void RefreshItemState(STATE state) {
        ItemState = state;
        switch (state) {
            case STATE.NONE:
                UndonePanel.SetActive(false);
                DonePanel.SetActive(false);
                break;
            case STATE.UNDONE:
                UndonePanel.SetActive(true);
                DonePanel.SetActive(false);
                break;
            case STATE.DONE:
                UndonePanel.SetActive(false);
                DonePanel.SetActive(true);
                break;
            default:
                UndonePanel.SetActive(false);
                DonePanel.SetActive(false);
                break;
        }
    }

    public void OnDropItem(int index, string text) {
        if (MoveItem != null)
        {
            // Accepts a drop only when the drop's text equals the dragged letter, the slot still
            // awaits a letter, and that dragged item has not already been placed.
            if (text == MoveItem.StringLetter
               && ItemState == STATE.UNDONE && MoveItem.IsToRightPos == false)
            {
                AudioManager.PlayOnShoot(PutLetterAu, 1.0f);
                // Flagging the dragged item first stops the same letter from filling a second
                // slot.
                MoveItem.IsToRightPos = true;
                RefreshItemState(STATE.DONE);

                // Reports the placement to the server, then to local listeners through
                // WordPuzzleLetterPut, carrying this slot's letter and puzzle index.
                ClientGameSlot.Instance.Send_WordPuzzlePut(ItemText, PuzzleIndex, ItemIndex);

                Svr_WordPuzzlePutLetterEventData sData = new Svr_WordPuzzlePutLetterEventData();
                sData.PuzzleIndex = PuzzleIndex;
                sData.Letter = ItemText;
                Dispatcher.Dispatch("WordPuzzleLetterPut", sData);
            }
        }
    }
}
