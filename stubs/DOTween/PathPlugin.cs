// Stand-in for DOTween (DG.Tweening.Plugins): the way a path tween finds its point along the path.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening.Plugins
{
	internal static class PathPlugin
	{
		const int Steps = 10;

		/// <summary>
		/// A Catmull-Rom path from a start point through the way points, as a line of short pieces
		/// (Steps pieces per way point); At(t) is the point at the share t of its length.
		/// </summary>
		internal sealed class Path
		{
			readonly List<Vector3> points = new List<Vector3>();
			readonly List<float> lengths = new List<float>();

			internal Path(Vector3 start, Vector3[] wayPoints)
			{
				List<Vector3> nodes = new List<Vector3> { start };
				nodes.AddRange(wayPoints);
				points.Add(start);
				for (int i = 1; i < nodes.Count; i++)
				{
					Vector3 p0 = nodes[Math.Max(i - 2, 0)], p1 = nodes[i - 1], p2 = nodes[i], p3 = nodes[Math.Min(i + 1, nodes.Count - 1)];
					for (int s = 1; s <= Steps; s++)
					{
						float t = s / (float)Steps, t2 = t * t, t3 = t2 * t;
						points.Add(0.5f * (2f * p1 + (p2 - p0) * t + (2f * p0 - 5f * p1 + 4f * p2 - p3) * t2 + (3f * p1 - p0 - 3f * p2 + p3) * t3));
					}
				}
				float total = 0f;
				lengths.Add(0f);
				for (int i = 1; i < points.Count; i++)
				{
					total += Vector3.Distance(points[i - 1], points[i]);
					lengths.Add(total);
				}
			}

			internal Vector3 At(float t)
			{
				float total = lengths[lengths.Count - 1];
				if (t <= 0f || total <= 0f)
					return t <= 0f ? points[0] : points[points.Count - 1];
				float d = Math.Min(t, 1f) * total;
				int i = 1;
				while (i < points.Count - 1 && lengths[i] < d)
					i++;
				float piece = lengths[i] - lengths[i - 1];
				return Vector3.LerpUnclamped(points[i - 1], points[i], piece > 0f ? (d - lengths[i - 1]) / piece : 1f);
			}
		}
	}
}
