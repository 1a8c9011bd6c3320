/*
 * Tracks one tile's orientation as one of four sides. Each Rotate turns it a quarter turn about
 * Vector3.back, and Down counts as solved.
 */
using UnityEngine;

public class SquarePuzzlePiece : MonoBehaviour
{
	public enum Side
	{
		Down = 0,
		Left = 1,
		Up = 2,
		Right = 3
	}
	Side _state;

	// Use this for initialization
	void Awake()
	{
		_state = Side.Down;
	}

	// Update is called once per frame
	void Update()
	{

	}

	public void Rotate()
	{
		this.transform.Rotate(Vector3.back * 90f);
		// The order is Down, Left, Up, Right, then back to Down. Four calls return a piece to its
		// starting state.
		_state = (Side)(int)(_state + 1);
		if ((int)_state > 3)
		{
			_state = Side.Down;
		}
	}

	public Side State
	{
		get
		{
			return _state;
		}
	}

	public bool CurrentlyTrue
	{
		get
		{
			return _state == Side.Down;
		}
	}
}
