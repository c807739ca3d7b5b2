/*
 * Drives a slot-style reward banner made of a good-luck tip, two line-win tips used in turn and a
 * game-over tip. Each tip slides from a hidden spot ShiftY below its rest height of 0 up to rest,
 * then exits to ShiftY above. Awake publishes the component through the static Instance and
 * OnDestroy clears it. Intial puts every tip back below and hides the game-over container. The
 * PlayEffect methods then raise tips, with Index choosing which line-win slot is filled next. Each
 * slide first kills the tween running on that transform so tweens never stack.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LineRewardTip : MonoBehaviour {

    public static LineRewardTip Instance;
    /// <summary>
    /// The slot shown last: 0 sends the next line win to Tips[1], and any other value sends it to
    /// Tips[0].
    /// </summary>
    public int Index = -1;

    /// <summary>
    /// Distance in units a tip sits below its rest height while waiting and above it after leaving.
    /// </summary>
    const float ShiftY=40;
    public List<GameObject> Tips;
    public GameObject TipGoodLuck;
    public RectTransform ContainerGoodLuck;
    public RectTransform Container1;
    public Text SymbolCountTex1;
    public Image SymbolIconIco1;
    public Text WinTex1;
    public Text WinAmountTex1;

    public RectTransform Container2;
    public Text SymbolCountTex2;
    public Image SymbolIconIco2;
    public Text WinTex2;
    public Text WinAmountTex2;
    public GameObject TipGameOver;
    public RectTransform ContainerGameOver;

    public Text GameOverTex;
    float WinAmountStringWidth;
    /// <summary>
    /// Flipped on each blink step; true means that step fades the text toward alpha 0.
    /// </summary>
    bool GameOverTexColorEffectFade;
    public void Awake()
    {
        Instance = this;
    }

    // Use this for initialization
    public void Start () {
        Intial();
    }
	
	public void OnDestroy () {
        Instance = null;
    }

    public void Intial()
    {
        Index = 0;
        // Kills without completing, so a finishing tween cannot move the tip after the position
        // set next.
        TipGoodLuck.transform.DOKill(false);
        TipGoodLuck.transform.localPosition = new Vector3(0,-ShiftY);

        for (var a =0;a< Tips.Count;a++)
        {
            Tips[a].transform.DOKill(false);
            Tips[a].transform.localPosition = new Vector3(0, -ShiftY);
        }

        TipGameOver.transform.DOKill(false);
        TipGameOver.transform.localPosition = new Vector3(0, -ShiftY);
        ContainerGameOver.gameObject.SetActive(false);
        // Restores full alpha because the game-over blink may have left the text faded out.
        GameOverTex.color = new Color(GameOverTex.color.r, GameOverTex.color.g, GameOverTex.color.b, 1);
    }

    /// <summary>
    /// Performs the same reset as Intial.
    /// </summary>
    public void StartIntial()
    {
        Index = 0;
        TipGoodLuck.transform.DOKill(false);
        TipGoodLuck.transform.localPosition = new Vector3(0, -ShiftY);

        for (var a = 0; a < Tips.Count; a++)
        {
            Tips[a].transform.DOKill(false);
            Tips[a].transform.localPosition = new Vector3(0, -ShiftY);
        }

        TipGameOver.transform.DOKill(false);
        TipGameOver.transform.localPosition = new Vector3(0, -ShiftY);
        ContainerGameOver.gameObject.SetActive(false);
        GameOverTex.color = new Color(GameOverTex.color.r, GameOverTex.color.g, GameOverTex.color.b, 1);
    }

    public void PlayEffect_GoodLuck()
    {
        TipGoodLuck.transform.DOKill(false);
        TipGoodLuck.transform.localPosition = new Vector3(0, -ShiftY);
        TipGoodLuck.transform.DOLocalMoveY(0, 0.6f);
    }

    public void PlayEffect_GroupLine(string count, Sprite symbolSprite, string WinAmountString)
    {
        switch (Index)
        {
            case 0:
                // Above -30 means the tip has risen at least 10 units from -40, so it is shown or
                // entering and must exit upward; a tip still waiting below is left alone.
                if (TipGoodLuck.transform.localPosition.y > -30)
                {
                    TipGoodLuck.transform.DOKill(false);
                    // SetUpdate(true) runs the tween on unscaled time, so it still plays while
                    // Time.timeScale is 0.
                    TipGoodLuck.transform.DOLocalMoveY(ShiftY, 0.6f).SetUpdate(true);
                }
                if (Tips[0].transform.localPosition.y > -30)
                {
                    Tips[0].transform.DOKill(false);
                    Tips[0].transform.DOLocalMoveY(ShiftY, 0.6f).SetUpdate(true);
                }
                // Appending "" turns a null count into an empty string.
                SymbolCountTex2.text = count + "";
                SymbolIconIco2.sprite = symbolSprite;
                SymbolIconIco2.SetNativeSize();
                // Draws the icon at 14% of its pixel size; a 500-pixel sprite shows 70 units wide.
                SymbolIconIco2.transform.localScale = Vector3.one * 0.14f;
                WinTex2.text = "WINS";
                WinAmountTex2.text = WinAmountString;

                Tips[1].transform.DOKill(false);
                // Snaps below first so the tip always enters from the bottom, even if it was
                // mid-exit.
                Tips[1].transform.localPosition = new Vector3(0, -ShiftY);
                Tips[1].transform.DOLocalMoveY(0, 0.6f).SetUpdate(true);
                Container2.anchoredPosition = new Vector2(-WinAmountStringWidth * 0.5f, 0);
                Index = 1;
                break;
            // Also taken while Index is still -1, before Start has run.
            default:
                if (Tips[1].transform.localPosition.y > -30)
                {
                    Tips[1].transform.DOKill(false);
                    Tips[1].transform.DOLocalMoveY(ShiftY, 0.6f).SetUpdate(true);
                }
                SymbolCountTex1.text = count + "";
                SymbolIconIco1.sprite = symbolSprite;
                SymbolIconIco1.SetNativeSize();
                SymbolIconIco1.transform.localScale = Vector3.one * 0.14f;
                WinTex1.text = "WINS";
                WinAmountTex1.text = WinAmountString; ;

                Tips[0].transform.DOKill(false);
                Tips[0].transform.localPosition = new Vector3(0, -ShiftY);
                Tips[0].transform.DOLocalMoveY(0, 0.6f).SetUpdate(true);
                Container1.anchoredPosition = new Vector2(-WinAmountStringWidth * 0.5f, 0);
                Index = 0;
                break;
        }
    }



    public void PlayEffect_GameOver()
    {
        if (TipGoodLuck.transform.localPosition.y > -30)
        {
            TipGoodLuck.transform.DOKill(false);
            TipGoodLuck.transform.DOLocalMoveY(ShiftY, 0.6f).SetUpdate(true);
        }

        TipGameOver.transform.DOKill(false);
        TipGameOver.transform.DOLocalMoveY(0, 0.6f).SetUpdate(true);
        // The coroutine waits 0.5 s of real time before its first check, so by then the container
        // activated on the next line is active.
        StartCoroutine(GameOverTexColorEffect());
        ContainerGameOver.gameObject.SetActive(true);
    }

    public IEnumerator GameOverTexColorEffect()
    {
        yield return new WaitForSecondsRealtime(0.5f);
        // Stops once the container is deactivated, for example by Intial, which also restores the
        // alpha.
        while (ContainerGameOver.gameObject.activeSelf)
        {
            GameOverTexColorEffectFade = !GameOverTexColorEffectFade;
            if (GameOverTexColorEffectFade)
            {
                // Each fade lasts 0.1 s and a step comes every 0.5 s, so the text switches between
                // hidden and shown every half second.
                GameOverTex.DOFade(0, 0.1f).SetUpdate(true);

            }
            else
            {
                GameOverTex.DOFade(1, 0.1f).SetUpdate(true);
            }
            yield return new WaitForSecondsRealtime(0.5f);
        }


    }

}
