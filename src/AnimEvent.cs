/*
 * Invoked by name, PerfectAnimKapat calls GameManager.instance.perfectAnimkapa 0.5 seconds later.
 */
using UnityEngine;

public class AnimEvent : MonoBehaviour
{
	public void PerfectAnimKapat()
	{
		base.Invoke("perfectkapatmaistegigonder", 0.5f);
	}

	private void perfectkapatmaistegigonder()
	{
		GameManager.instance.perfectAnimkapa();
	}
}
