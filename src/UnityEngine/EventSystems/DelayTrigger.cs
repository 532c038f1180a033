/*
 * Call starts a coroutine that invokes delayedCall after delayTime seconds, counted in unscaled or
 * scaled time per isUnscaled; each Call starts its own independent delay.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using System.Collections;

namespace UnityEngine.EventSystems
{
	[AddComponentMenu("Event/Delayed Trigger")]
	public class DelayTrigger : MonoBehaviour
	{
		public UnityEvent delayedCall;
		public bool isUnscaled = true;
		public float delayTime = 1f;

		public void Call()
		{
			if (isUnscaled)
			{
				StartCoroutine(UnscaledDelay());
			}
			else
			{
				StartCoroutine(ScaledDelay());
			}
		}

		IEnumerator UnscaledDelay()
		{
			yield return StartCoroutine(CoroutineUtils.WaitForUnscaledSeconds(delayTime));
			delayedCall.Invoke();
			yield return null;
		}

		IEnumerator ScaledDelay()
		{
			// WaitForSeconds uses scaled time, so a zero Time.timeScale stalls this delay.
			yield return new WaitForSeconds(delayTime);
			delayedCall.Invoke();
			yield return null;
		}


	}
}
