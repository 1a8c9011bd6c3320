namespace Elvevan.Onet
{
    /// <summary>
    /// A pair of slots that can be linked, with the route between them.
    /// </summary>
    public class Move
    {
        public int originId;
        public int targetId;
        public Direction[] directions;

        public Move(int originId, int targetId, Direction[] directions)
        {
            this.originId = originId;
            this.targetId = targetId;
            this.directions = directions;
        }

        /// <summary>
        /// Marks an end of the move as gone (-1) when its slot is the given one.
        /// </summary>
        public void Invalidate(int id)
        {
            if (originId == id)
                originId = -1;
            if (targetId == id)
                targetId = -1;
        }

        public bool Contains(int id)
        {
            return originId == id || targetId == id;
        }
    }
}
