/*
 * Kapat forwards to the assigned GameManager's EmojiKapat; Start does nothing.
 */
using UnityEngine;

public class emoji : MonoBehaviour
{
	private void Start()
	{
	}

	public void Kapat()
	{
		this.gm.EmojiKapat();
	}

	public GameManager gm;
}
