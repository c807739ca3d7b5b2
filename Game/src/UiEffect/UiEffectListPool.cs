/*
 * Keeps one pool of List<T> per element type; Get takes a list from it and Release returns one.
 * The pool is built with a callback that clears the list it is given.
 */
using System.Collections.Generic;
using UnityEngine.Events;

namespace UiEffect
{
	public static class UiEffectListPool<T>
	{
		private static readonly UiEffectObjectPool<List<T>> s_ListPool = new UiEffectObjectPool<List<T>>(null, (UnityAction<List<T>>)delegate(List<T> l)
		{
			l.Clear();
		});

		public static List<T> Get()
		{
			return UiEffectListPool<T>.s_ListPool.Get();
		}

		public static void Release(List<T> toRelease)
		{
			UiEffectListPool<T>.s_ListPool.Release(toRelease);
		}
	}
}
