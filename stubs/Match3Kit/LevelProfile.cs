// Stand-in for the bought match-3 kit (Berry Match-Three): a level's layout as the game reads it from
// Match3Scene/LevelCatalog.
using System;
using System.Collections.Generic;

public enum FieldTarget
{
	Color,
	SugarDrop
}

public enum LevelType
{
	Normal,
	Event
}

public enum Limitation
{
	Moves,
	Time
}

public enum Side
{
	Top,
	Bottom,
	Left,
	Right
}

[Serializable]
public struct int2
{
	public int x;
	public int y;

	public int2(int x, int y)
	{
		this.x = x;
		this.y = y;
	}
}

[Serializable]
public class SlotSettings
{
	public int2 position;
	public string chip;
	public int color_id;
	public bool generator;
	public int jelly_level;
	public string jam;
	public string block_type;
	public int block_level;
	public int2 teleport;
	public Side gravity = Side.Bottom;
	public List<string> tags = new List<string>();

	public SlotSettings(int2 position)
	{
		this.position = position;
	}
}

[Serializable]
public class LevelProfile
{
	/// <summary>
	/// The level being played.
	/// </summary>
	public static LevelProfile main;

	public int level;
	public LevelType levelType;
	public int width;
	public int height;
	public int colorCount;
	public float stonePortion;
	public int firstStarScore;
	public int secondStarScore;
	public int thirdStarScore;
	public Limitation limitation;
	public int limit;
	public FieldTarget target;
	public int targetColorCount;
	public int[] countOfEachTargetCount = new int[6];
	public int targetSugarDropsCount;
	public float ai_difficult;
	public List<SlotSettings> slots = new List<SlotSettings>();
	public List<int2> wall_horizontal = new List<int2>();
	public List<int2> wall_vertical = new List<int2>();
}
