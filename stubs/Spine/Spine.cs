// Stand-in for the Spine runtime (Spine, Spine.Unity): skeletons whose slots hold attachments; nothing is drawn or animated.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Spine
{
	public class Attachment
	{
	}

	public class Slot
	{
		public Attachment Attachment { get; set; }
	}

	/// <summary>The skeleton data is not here, so any slot name is taken and its slot made when first asked for.</summary>
	public class Skeleton
	{
		readonly Dictionary<string, Slot> slots = new Dictionary<string, Slot>();

		public Slot FindSlot(string slotName)
		{
			Slot slot;
			if (!slots.TryGetValue(slotName, out slot))
				slots[slotName] = slot = new Slot();
			return slot;
		}
	}

	public class TrackEntry
	{
	}
}

namespace Spine.Unity
{
	public class SkeletonDataAsset : UnityEngine.Object
	{
	}

	public class SkeletonRenderer : MonoBehaviour
	{
		public Skeleton skeleton { get; } = new Skeleton();
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SpineSlot : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SpineAttachment : Attribute
	{
		public SpineAttachment(bool currentSkinOnly = true, bool returnAttachmentPath = false, bool placeholdersOnly = false, string slotField = "", string dataField = "", string skinField = "", bool includeNone = true)
		{
		}

		/// <summary>The attachment at a "slot/attachment" path; null for an empty path.</summary>
		public static Attachment GetAttachment(string attachmentPath, SkeletonDataAsset skeletonDataAsset)
		{
			if (string.IsNullOrEmpty(attachmentPath))
				return null;
			return new Attachment();
		}
	}
}
