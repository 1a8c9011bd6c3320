/*
 * Event names in a fixed order with OnStart at 0; Unity stores enum fields as integers, so
 * reordering members changes saved choices.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace antilunchbox {
	public enum AudioSourceStandardEvent
	{
		OnStart,
		OnVisible, 
		OnInvisible, 
		OnCollisionEnter,
		OnCollisionExit,
		OnTriggerEnter,
		OnTriggerExit, 
		OnMouseEnter,
		OnMouseClick,
		OnEnable,
		OnDisable,
		/// <summary>
		/// The 2D events come after the 3D ones; adding new members at the end keeps the earlier
		/// values.
		/// </summary>
		OnCollisionEnter2D,
		OnCollisionExit2D,
		OnTriggerEnter2D,
		OnTriggerExit2D,
		OnParticleCollision
	}
}
