/*
 * Runs a timed one-shot effect: Play starts a coroutine that waits one frame, makes sure the
 * object is active, waits EffectTime seconds and then destroys the object.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

public class SymbolEffectExtraController : MonoBehaviour
{
    public float EffectTime = 0.0f;

    public void Awake()
    {

    }
    public void Start()
    {

    }
    public void Intial()
    {

    }
    public void Play()
    {
        this.StartCoroutine(this.Effect());
    }
    public IEnumerator Effect()
    {
        yield return 1;
        if (!this.gameObject.activeSelf)
        {
            this.gameObject.SetActive(true);
        }

        yield return new WaitForSeconds(this.EffectTime);
        Destroy(this.gameObject);
    }
}
