// Stand-in for the bought sprite-mask asset (SpriteMask): a mask area that keeps its size,
// pivot and masked objects and draws nothing.
using System.Collections.Generic;
using UnityEngine;

public class SpriteMask : MonoBehaviour
{
	public Vector2 size;
	public Vector2 pivot = new Vector2(0.5f, 0.5f);
	public List<Transform> maskedObjects = new List<Transform>();
}
