using System.Collections.Generic;
using UnityEngine;

namespace Elvevan.Puzzles
{
    /// <summary>
    /// A jigsaw puzzle: once image is set, it is cut into size.x by size.y pieces (children with a
    /// SpriteRenderer and a BoxCollider2D, 100 pixels to the unit, centred on this object), which
    /// are scattered over the picture's area. A piece is picked up with BeginDrag, moved with Drag
    /// and let go with Drop; dropped near its place it snaps home and stays. All pieces placed
    /// solves the puzzle. A new image, size or topLeftPiece starts a new puzzle. Subclasses hear of
    /// each step through the hooks.
    /// </summary>
    public abstract class JigsawPuzzle : MonoBehaviour
    {
        public Texture image;
        public Vector2 size = new Vector2(5, 4);
        public string topLeftPiece = "11";

        public int piecesPlaced { get; private set; }
        public int pieceCount { get; private set; }

        private const float pixelsPerUnit = 100f;
        // A piece snaps home within this share of its smaller side.
        private const float snapShare = 0.3f;

        private Texture builtImage;
        private Vector2 builtSize;
        private string builtTopLeftPiece;
        private List<GameObject> pieces = new List<GameObject>();
        private Dictionary<GameObject, Vector3> homes = new Dictionary<GameObject, Vector3>();
        private HashSet<GameObject> placed = new HashSet<GameObject>();
        private GameObject dragged;
        private float snapDistance;
        private int moveCount;
        private float startTime;

        protected virtual void Update()
        {
            if (image != null && (image != builtImage || size != builtSize || topLeftPiece != builtTopLeftPiece))
            {
                Build();
            }
        }

        /// <summary>
        /// The world position where the piece belongs.
        /// </summary>
        public Vector3 GetHomePosition(GameObject piece)
        {
            return homes[piece];
        }

        /// <summary>
        /// Picks up a loose piece of this puzzle (a piece still held is dropped first).
        /// </summary>
        public void BeginDrag(GameObject piece)
        {
            if (piece == null || !homes.ContainsKey(piece) || placed.Contains(piece)) return;
            if (dragged != null) Drop();

            dragged = piece;
            piece.GetComponent<SpriteRenderer>().sortingOrder = 2;
            ActivatePiece(piece);
        }

        /// <summary>
        /// Moves the piece held to a world position (x and y; it keeps its depth).
        /// </summary>
        public void Drag(Vector3 worldPosition)
        {
            if (dragged == null) return;
            dragged.transform.position = new Vector3(worldPosition.x, worldPosition.y, dragged.transform.position.z);
        }

        /// <summary>
        /// Lets go of the piece held; each drop counts as a move. Near its place the piece snaps home.
        /// </summary>
        public void Drop()
        {
            if (dragged == null) return;

            GameObject piece = dragged;
            dragged = null;
            moveCount++;
            piece.GetComponent<SpriteRenderer>().sortingOrder = 1;
            DeactivatePiece(piece);

            Vector3 offset = piece.transform.position - homes[piece];
            if (new Vector2(offset.x, offset.y).magnitude > snapDistance) return;

            piece.transform.position = homes[piece];
            piece.GetComponent<SpriteRenderer>().sortingOrder = 0;
            piece.GetComponent<BoxCollider2D>().enabled = false;
            placed.Add(piece);
            piecesPlaced++;
            PiecePlaced(piece);

            if (piecesPlaced == pieceCount)
            {
                PuzzleSolved(moveCount, Time.time - startTime);
            }
        }

        private void Build()
        {
            foreach (GameObject old in pieces)
            {
                Destroy(old);
            }
            pieces.Clear();
            homes.Clear();
            placed.Clear();
            dragged = null;

            builtImage = image;
            builtSize = size;
            builtTopLeftPiece = topLeftPiece;

            int columns = Mathf.Max(1, (int)size.x);
            int rows = Mathf.Max(1, (int)size.y);
            float pieceWidth = (float)image.width / columns;
            float pieceHeight = (float)image.height / rows;
            Texture2D texture = image as Texture2D;

            for (int r = 0; r < rows; r++)
            {
                for (int c = 0; c < columns; c++)
                {
                    GameObject piece = new GameObject();
                    piece.name = "piece_" + r + "_" + c;

                    SpriteRenderer spriteRenderer = piece.AddComponent<SpriteRenderer>();
                    if (texture != null)
                    {
                        // Texture rows count from the bottom.
                        spriteRenderer.sprite = Sprite.Create(texture,
                            new Rect(c * pieceWidth, (rows - 1 - r) * pieceHeight, pieceWidth, pieceHeight),
                            new Vector2(0.5f, 0.5f));
                    }
                    spriteRenderer.sortingOrder = 1;
                    piece.AddComponent<BoxCollider2D>().size = new Vector2(pieceWidth, pieceHeight) / pixelsPerUnit;

                    piece.transform.SetParent(transform, false);
                    piece.transform.localPosition = new Vector3(
                        (c + 0.5f) * pieceWidth - image.width / 2f,
                        image.height / 2f - (r + 0.5f) * pieceHeight, 0f) / pixelsPerUnit;
                    homes[piece] = piece.transform.position;
                    pieces.Add(piece);
                }
            }

            pieceCount = pieces.Count;
            piecesPlaced = 0;
            moveCount = 0;
            snapDistance = snapShare * Mathf.Min(pieceWidth, pieceHeight) / pixelsPerUnit;

            foreach (GameObject piece in pieces)
            {
                // A subclass may place the piece itself; otherwise it lands anywhere on the picture.
                if (ScatterPiece(piece) == null)
                {
                    piece.transform.localPosition = new Vector3(
                        Random.Range(-image.width / 2f, image.width / 2f),
                        Random.Range(-image.height / 2f, image.height / 2f), 0f) / pixelsPerUnit;
                }
            }

            startTime = Time.time;
            PuzzleStart();
        }

        /// <summary>
        /// Called when a new puzzle has been cut and scattered.
        /// </summary>
        protected abstract void PuzzleStart();

        /// <summary>
        /// Called when a piece is picked up.
        /// </summary>
        protected abstract void ActivatePiece(GameObject piece);

        /// <summary>
        /// Called when the piece held is let go, before it is checked against its place.
        /// </summary>
        protected abstract void DeactivatePiece(GameObject piece);

        /// <summary>
        /// Called when a piece has snapped home; piecesPlaced already counts it.
        /// </summary>
        protected abstract void PiecePlaced(GameObject piece);

        /// <summary>
        /// Called when the last piece is placed, with the drops made and the seconds since the start.
        /// </summary>
        protected abstract void PuzzleSolved(int moves, float time);

        /// <summary>
        /// Lets a subclass put a new piece somewhere itself: return the piece when done, or null to
        /// leave it to the puzzle.
        /// </summary>
        protected abstract GameObject ScatterPiece(GameObject piece);
    }
}
