/*
 * On every enable, mutes emission on all child ParticleSystems, then after one frame turns
 * emission back on and replays each one with its children.
 */
using System.Collections;
using UnityEngine;

public class CFX_ShurikenThreadFix : MonoBehaviour
{
	private void OnEnable()
	{
		this.systems = base.GetComponentsInChildren<ParticleSystem>();
		foreach (ParticleSystem particleSystem in this.systems)
		{
			particleSystem.enableEmission = false;
		}
		base.StartCoroutine("WaitFrame");
	}

	private IEnumerator WaitFrame()
	{
		yield return null;
		foreach (ParticleSystem particleSystem in this.systems)
		{
			particleSystem.enableEmission = true;
			particleSystem.Play(true);
		}
		yield break;
	}

	/// <summary>
	/// Filled by OnEnable and read again by WaitFrame a frame later.
	/// </summary>
	private ParticleSystem[] systems;
}
