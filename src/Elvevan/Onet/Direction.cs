namespace Elvevan.Onet
{
    /// <summary>
    /// One step of a route from a slot to its neighbour; the value indexes a slot's neighbours in
    /// the path (see BoardReader.ParsePath).
    /// </summary>
    public enum Direction
    {
        Up,
        Right,
        Down,
        Left
    }
}
