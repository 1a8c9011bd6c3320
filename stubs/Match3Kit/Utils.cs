// Stand-in for the bought match-3 kit (Berry.Utils): side helpers.
namespace Berry.Utils
{
	public static class Utils
	{
		public static Side MirrorSide(Side side)
		{
			switch (side)
			{
				case Side.Top: return Side.Bottom;
				case Side.Bottom: return Side.Top;
				case Side.Left: return Side.Right;
				default: return Side.Left;
			}
		}

		public static int SideOffsetX(Side side)
		{
			return side == Side.Left ? -1 : side == Side.Right ? 1 : 0;
		}

		public static int SideOffsetY(Side side)
		{
			return side == Side.Bottom ? -1 : side == Side.Top ? 1 : 0;
		}
	}
}
