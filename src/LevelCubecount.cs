using UnityEngine;

public class LevelCubecount : MonoBehaviour
{
	public int cubecount;
}
