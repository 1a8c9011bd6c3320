// Stand-in for the bought match-3 kit (Berry Match-Three): the field, its slots and chips, and the
// session. The kit's board (matching, falling, scoring) is not here: starting a level builds nothing,
// and a new chip is an object put into the slot at its coordinate.
using System.Collections.Generic;
using Berry.Utils;
using UnityEngine;

public class FieldAssistant : MonoBehaviour
{
	public static FieldAssistant main;

	void Awake()
	{
		main = this;
	}

	public void StartLevel()
	{
	}

	public Chip GetNewSimpleChip(int2 coord, Vector3 position)
	{
		return NewChip("SimpleChip", coord, position);
	}

	public Chip GetNewStone(int2 coord, Vector3 position)
	{
		return NewChip("Stone", coord, position);
	}

	public Chip GetSugarChip(int2 coord, Vector3 position)
	{
		return NewChip("SugarDrop", coord, position);
	}

	static Chip NewChip(string name, int2 coord, Vector3 position)
	{
		Chip chip = new GameObject(name).AddComponent<Chip>();
		chip.transform.position = position;
		foreach (Slot slot in FindObjectsOfType<Slot>())
		{
			if (slot.coord.x == coord.x && slot.coord.y == coord.y)
				slot.chip = chip;
		}
		return chip;
	}
}

public class SessionAssistant : MonoBehaviour
{
	public static SessionAssistant main;

	public GameObject gameTimer;
	public int creatingSugarDropsCount;
	public int dropCounter;

	void Awake()
	{
		main = this;
	}
}

public class Chip : MonoBehaviour
{
	/// <summary>
	/// Chips that hold back falling; new chips wait while any is here.
	/// </summary>
	public static List<Chip> gravityBlockers = new List<Chip>();
}

public class CPanel : MonoBehaviour
{
	/// <summary>
	/// How many panels are animating; a level does not load while any is.
	/// </summary>
	public static int uiAnimation;
}

namespace Berry.Utils
{
	// In the kit's namespace: a global Slot would hide Spine's Slot from SpineReplaceAttachment.
	public class Slot : MonoBehaviour
	{
		public int2 coord;
		public bool generator;
		public Chip chip;
		public GameObject block;
		public SlotGravity slotGravity = new SlotGravity();
	}

	public class SlotGravity
	{
		public Side gravityDirection = Side.Bottom;
	}
}
