/*
 * Temas clears any pending Action trigger before setting it again.
 */
using System;
using UnityEngine;

public class engelSCR : MonoBehaviour
{
	private void Start()
	{
	}

	public void Temas()
	{
		this.anim.ResetTrigger("Action");
		this.anim.SetTrigger("Action");
	}

	public Animator anim;
}
