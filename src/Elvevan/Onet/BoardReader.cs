using System.Collections.Generic;
using Newtonsoft.Json;

namespace Elvevan.Onet
{
    /// <summary>
    /// Reads the fields of an Onet board file, each given as its JSON text.
    /// </summary>
    public static class BoardReader
    {
        /// <summary>
        /// "slot_types": one number per slot, row by row from the top left:
        /// 2 = tile, 1 = tile with a marker, 0 = empty space, -1 = block.
        /// </summary>
        public static int[] ParseSlotTypes(string json)
        {
            return JsonConvert.DeserializeObject<int[]>(json);
        }

        /// <summary>
        /// "path": the board drawn as rows of slot ids; a route steps between ids that stand next to
        /// each other in it, and -1 marks a place no route may cross. Gives each slot id its
        /// neighbours, indexed by Direction (-1 where there is none).
        /// </summary>
        public static Dictionary<int, int[]> ParsePath(string json)
        {
            int[][] rows = JsonConvert.DeserializeObject<int[][]>(json);
            var path = new Dictionary<int, int[]>();

            for (int r = 0; r < rows.Length; r++)
            {
                for (int c = 0; c < rows[r].Length; c++)
                {
                    if (rows[r][c] < 0) continue;

                    path[rows[r][c]] = new int[]
                    {
                        At(rows, r - 1, c),
                        At(rows, r, c + 1),
                        At(rows, r + 1, c),
                        At(rows, r, c - 1)
                    };
                }
            }

            return path;
        }

        /// <summary>
        /// "variations": the tile sprite names; a tile's content is the index of its name.
        /// </summary>
        public static Dictionary<int, string> ParseVariations(string json)
        {
            string[] names = JsonConvert.DeserializeObject<string[]>(json);
            var variations = new Dictionary<int, string>();

            for (int i = 0; i < names.Length; i++)
            {
                variations[i] = names[i];
            }

            return variations;
        }

        private static int At(int[][] rows, int r, int c)
        {
            if (r < 0 || r >= rows.Length || c < 0 || c >= rows[r].Length) return -1;
            return rows[r][c];
        }
    }
}
