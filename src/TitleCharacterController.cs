/*
 * Empty component: its Unity callbacks and the Spine track handler OnWaveComplete contain no code.
 */
using UnityEngine;
using Spine;

public class TitleCharacterController : MonoBehaviour {

	void Awake () {
		
	}
	
	void Start () {
		
	}
	
	void Update () {
		
	}

    private void OnWaveComplete(TrackEntry entry)
    {
        
    }
}
