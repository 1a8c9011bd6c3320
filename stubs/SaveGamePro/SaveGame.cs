// Stand-in for Save Game Pro (BayatGames.SaveGamePro): src/ names the namespace but calls none of its members.
namespace BayatGames.SaveGamePro
{
	public static class SaveGame
	{
	}
}
