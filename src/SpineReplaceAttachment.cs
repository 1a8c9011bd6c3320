/*
 * On start, finds the named slot in this object's SkeletonRenderer skeleton and sets its
 * attachment to the one that attachmentPath resolves to in skeletonDataSource.
 */
using UnityEngine;
using Spine;
using Spine.Unity;

public class SpineReplaceAttachment : MonoBehaviour
{
	public SkeletonDataAsset skeletonDataSource;

    [SpineAttachment(false, true, false, "", "skeletonDataSource", "", true)]
    public string attachmentPath;

    [SpineSlot]
    public string targetSlot;

	void Start ()
    {
        Slot target = this.GetComponent<SkeletonRenderer>().skeleton.FindSlot(targetSlot);
        target.Attachment = SpineAttachment.GetAttachment(attachmentPath, skeletonDataSource);
	}
}
