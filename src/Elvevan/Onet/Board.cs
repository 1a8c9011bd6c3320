using System;
using System.Collections.Generic;

namespace Elvevan.Onet
{
    /// <summary>
    /// An Onet board: slots holding tile contents (-1 = empty), linked by a path. Two tiles with the
    /// same content link when a route between them runs through empty slots with at most
    /// TurnsLimit turns.
    /// </summary>
    public class Board
    {
        private Dictionary<int, int[]> path;
        private int[] contents;
        private bool[] blocks;
        private bool[] chainable;

        public int TurnsLimit { get; private set; }

        /// <summary>
        /// Deals the tiles: every slot of type 1 or 2 gets a tile, two of each content in turn from
        /// 0 to variationCount - 1, then the tiles are shuffled. With an odd count the last slot
        /// stays empty.
        /// </summary>
        public Board(int[] slotTypes, Dictionary<int, int[]> path, int variationCount)
        {
            this.path = path;
            TurnsLimit = 2;
            contents = new int[slotTypes.Length];
            blocks = new bool[slotTypes.Length];
            chainable = new bool[slotTypes.Length];

            var tileSlots = new List<int>();
            for (int i = 0; i < slotTypes.Length; i++)
            {
                contents[i] = -1;
                chainable[i] = true;
                if (slotTypes[i] > 0) tileSlots.Add(i);
            }

            var dealt = new Dictionary<int, int>();
            for (int k = 0; variationCount > 0 && k < tileSlots.Count / 2 * 2; k++)
            {
                dealt[tileSlots[k]] = k / 2 % variationCount;
            }

            foreach (KeyValuePair<int, int> kvPair in Shuffle(dealt, 1))
            {
                contents[kvPair.Key] = kvPair.Value;
            }
        }

        /// <summary>
        /// A blocked slot holds nothing and no route passes through it.
        /// </summary>
        public void SetBlock(int id, bool block)
        {
            blocks[id] = block;
        }

        /// <summary>
        /// Whether a route may pass through the slot once it is empty.
        /// </summary>
        public void SetChainable(int id, bool chainable)
        {
            this.chainable[id] = chainable;
        }

        /// <summary>
        /// The slots that hold a tile, with their contents.
        /// </summary>
        public Dictionary<int, int> GetContentsCopy()
        {
            var copy = new Dictionary<int, int>();
            for (int i = 0; i < contents.Length; i++)
            {
                if (contents[i] != -1) copy[i] = contents[i];
            }
            return copy;
        }

        public int GetContent(int id)
        {
            if (id < 0 || id >= contents.Length) return -1;
            return contents[id];
        }

        public void SetContent(int id, int content)
        {
            contents[id] = content;
        }

        /// <summary>
        /// The path without the blocked slots, as routes may use it.
        /// </summary>
        public Dictionary<int, int[]> GetPath()
        {
            var open = new Dictionary<int, int[]>();
            foreach (KeyValuePair<int, int[]> kvPair in path)
            {
                if (IsBlocked(kvPair.Key)) continue;

                int[] neighbours = (int[])kvPair.Value.Clone();
                for (int d = 0; d < neighbours.Length; d++)
                {
                    if (IsBlocked(neighbours[d])) neighbours[d] = -1;
                }
                open[kvPair.Key] = neighbours;
            }
            return open;
        }

        /// <summary>
        /// The slot next to id in the given direction, or -1.
        /// </summary>
        public int GetDirection(int id, Direction direction)
        {
            int[] neighbours;
            if (!path.TryGetValue(id, out neighbours)) return -1;
            return neighbours[(int)direction];
        }

        /// <summary>
        /// The route from originId to targetId with the fewest turns (then the fewest steps), one
        /// direction per slot stepped; empty when there is none.
        /// </summary>
        public Direction[] GetRoute(int originId, int targetId)
        {
            return FindRoute(originId, targetId, path, TurnsLimit,
                id => id >= 0 && id < contents.Length && contents[id] == -1 && chainable[id] && !blocks[id]);
        }

        /// <summary>
        /// The first pair of tiles, in slot order, that can be linked; null when there is none.
        /// </summary>
        public Move GetFirstPossibleMove()
        {
            for (int origin = 0; origin < contents.Length; origin++)
            {
                if (contents[origin] == -1) continue;

                for (int target = origin + 1; target < contents.Length; target++)
                {
                    if (contents[target] != contents[origin]) continue;

                    Direction[] route = GetRoute(origin, target);
                    if (route.Length > 0) return new Move(origin, target, route);
                }
            }
            return null;
        }

        /// <summary>
        /// The same search on a layout given as slot contents (slots not listed are empty) and a
        /// path (see GetPath).
        /// </summary>
        public static Move GetFirstPossibleMove(Dictionary<int, int> contents, Dictionary<int, int[]> path, int turnsLimit)
        {
            var ids = new List<int>(contents.Keys);
            ids.Sort();
            Func<int, bool> isEmpty = id => !contents.ContainsKey(id) || contents[id] == -1;

            for (int i = 0; i < ids.Count; i++)
            {
                if (contents[ids[i]] == -1) continue;

                for (int j = i + 1; j < ids.Count; j++)
                {
                    if (contents[ids[j]] != contents[ids[i]]) continue;

                    Direction[] route = FindRoute(ids[i], ids[j], path, turnsLimit, isEmpty);
                    if (route.Length > 0) return new Move(ids[i], ids[j], route);
                }
            }
            return null;
        }

        /// <summary>
        /// The same slots with their contents dealt out again at random, times over.
        /// </summary>
        public static Dictionary<int, int> Shuffle(Dictionary<int, int> contents, int times)
        {
            var ids = new List<int>(contents.Keys);
            ids.Sort();
            var values = new List<int>();
            foreach (int id in ids)
            {
                values.Add(contents[id]);
            }

            for (int t = 0; t < times; t++)
            {
                for (int i = values.Count - 1; i > 0; i--)
                {
                    int j = UnityEngine.Random.Range(0, i + 1);
                    int value = values[i];
                    values[i] = values[j];
                    values[j] = value;
                }
            }

            var shuffled = new Dictionary<int, int>();
            for (int i = 0; i < ids.Count; i++)
            {
                shuffled[ids[i]] = values[i];
            }
            return shuffled;
        }

        private bool IsBlocked(int id)
        {
            return id >= 0 && id < blocks.Length && blocks[id];
        }

        /// <summary>
        /// Searches the states (slot, direction of arrival) by cost: turns first, then steps. A
        /// route leaves the origin in any direction, crosses only slots that isOpen allows and ends
        /// on the target.
        /// </summary>
        private static Direction[] FindRoute(int originId, int targetId, Dictionary<int, int[]> path, int turnsLimit, Func<int, bool> isOpen)
        {
            if (originId == targetId || !path.ContainsKey(originId)) return new Direction[0];

            const int turnCost = 10000;
            var start = (originId, -1);
            var cost = new Dictionary<(int, int), int>();
            var previous = new Dictionary<(int, int), (int, int)>();
            var queue = new PriorityQueue<(int, int), int>();
            cost[start] = 0;
            queue.Enqueue(start, 0);

            while (queue.TryDequeue(out var state, out int stateCost))
            {
                if (stateCost > cost[state]) continue;

                (int id, int direction) = state;
                if (id == targetId)
                {
                    var route = new List<Direction>();
                    for (var s = state; s != start; s = previous[s])
                    {
                        route.Add((Direction)s.Item2);
                    }
                    route.Reverse();
                    return route.ToArray();
                }

                for (int d = 0; d < 4; d++)
                {
                    // Going straight back never helps.
                    if (direction != -1 && d == (direction + 2) % 4) continue;

                    int next = path[id][d];
                    if (next == -1 || !path.ContainsKey(next)) continue;
                    if (next != targetId && !isOpen(next)) continue;

                    int turns = stateCost / turnCost + (direction != -1 && d != direction ? 1 : 0);
                    if (turns > turnsLimit) continue;

                    var nextState = (next, d);
                    int nextCost = turns * turnCost + stateCost % turnCost + 1;
                    int known;
                    if (cost.TryGetValue(nextState, out known) && known <= nextCost) continue;

                    cost[nextState] = nextCost;
                    previous[nextState] = state;
                    queue.Enqueue(nextState, nextCost);
                }
            }

            return new Direction[0];
        }
    }
}
