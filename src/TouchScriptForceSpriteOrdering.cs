using System;
using UnityEngine;

[HasSortingLayer("sortingLayer")]
public class TouchScriptForceSpriteOrdering : MonoBehaviour
{
	public string sortingLayer;
	public int sortingOrder;


	// Use this for initialization
	void Start () {
	    // Uses the object's existing renderer, adding a SpriteRenderer only when it has none.
	    Renderer renderer = this.gameObject.GetComponent<Renderer>();
	    if (renderer == null)
	        renderer = this.gameObject.AddComponent<SpriteRenderer>();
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
