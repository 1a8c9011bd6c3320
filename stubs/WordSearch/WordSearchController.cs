// Stand-in for the bought word-search kit (WordSearch.WordSearchController): the kit's puzzle is not
// here, so there is nothing to start when the loading screen closes.
using UnityEngine;

namespace WordSearch
{
	public class WordSearchController : MonoBehaviour
	{
		public void OnLoadingCompleted()
		{
		}
	}
}
