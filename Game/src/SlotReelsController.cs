/*
 * MonoBehaviour whose Awake and Start have empty bodies.
 */
using UnityEngine;

public class SlotReelsController : MonoBehaviour
{

    public void Awake()
    {

    }

    public void Start()
    {

    }
}
