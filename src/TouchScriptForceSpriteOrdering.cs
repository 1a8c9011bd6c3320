using System;
using UnityEngine;

[HasSortingLayer("sortingLayer")]
public class TouchScriptForceSpriteOrdering : MonoBehaviour
{
	public string sortingLayer;
	public int sortingOrder;


	// Use this for initialization
	void Start () {
	    // Adds a new SpriteRenderer on every Start, so the object must not already carry one.
	    SpriteRenderer renderer = this.gameObject.AddComponent<SpriteRenderer>();
	    renderer.sortingLayerName = sortingLayer;
	    renderer.sortingOrder = sortingOrder;
	}
}


/// <summary>
/// Names the string fields that hold sorting layer names, here "sortingLayer".
/// </summary>
[AttributeUsage(AttributeTargets.Class, Inherited = true)]
public class HasSortingLayer : Attribute {
    private String[] _names;
    public HasSortingLayer(params string[] names) { _names = names; }
    public string[] Names { get { return _names; } }
}
