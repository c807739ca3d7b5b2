using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using UnityEngine;
// Components/MonoBehaviour script. Attach this script to any gameobject.
public class LogoParticleSystemControl : MonoBehaviour
{
    //use SerializeField, so it can be assigned uisng ther unity Editor UI
    [SerializeField]
    private List<ParticleSystem> particleSystemList;

    float time = 0f;

    void Start()
    {
        time = 0f;

    }

    // Update is called once per frame
    void Update()
    {
        // Uses unscaled time, so effects keep playing while Time.timeScale is 0. The frame that
        // fires does not add its delta.
        if (time >= 2f)
        {
            time = 0f;
            ShowEffect();

        }
        else
        {
            time += Time.unscaledDeltaTime;
        }

    }

    public void ShowEffect()
    {
        // The integer Random.Range excludes its maximum, so any entry can be picked. The list must
        // hold at least one entry.
        int i = UnityEngine.Random.Range(0, particleSystemList.Count);
        particleSystemList[i].Play();
    }

}
