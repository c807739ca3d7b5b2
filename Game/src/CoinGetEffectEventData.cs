/*
 * Payload giving start and end positions as Vector3 values for an effect.
 */
using UnityEngine;

public class CoinGetEffectEventData : IEventData {
	public Vector3 StartPosition;
	public Vector3 EndPosition;
}
