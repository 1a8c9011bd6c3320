/*
 * Three clip sources, with AudioClip first at 0 as the default value.
 */
namespace antilunchbox{
	public enum ClipType {
		AudioClip, 
		ClipFromSoundManager, 
		ClipFromGroup
	}
}
