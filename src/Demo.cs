/*
 * Start and Update are empty, so the component does nothing.
 */
using UnityEngine;

public class Demo : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
	}
}
