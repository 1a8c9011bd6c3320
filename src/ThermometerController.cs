/*
 * Runs a timed thermometer in the hidden-object scene. Each time the object is enabled, it starts
 * a 15-second countdown that drains timeImg and then switches the object off. UpdateThermometer
 * tints the thermometer by its largest overlap with any unfound, active item of a wanted group
 * that has customers.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ThermometerController : MonoBehaviour {
	public Image freezeImg;
	public _2dxFX_Color colorEffect;
	public Image timeImg;
	public Image img;
	public Vector3 thermometerSize;
	public HiddenObjectSceneController hoSceneController;
	public HOSystem hoSystem;
	void OnEnable()
	{
		img = GetComponent<Image>();
		thermometerSize = new Vector3(img.sprite.rect.width, img.sprite.rect.height, 1);
		StartCoroutine(SetTimer(15));
	}
	public void UpdateThermometer()
	{
		// Dividing by 100 turns the sprite's pixel size into world units at 100 pixels per unit.
		Bounds thermometerBounds = new Bounds(transform.position, thermometerSize/100);
		float maxIntersection = 0;
		for (int customerCount = 0; customerCount < HOSystem.customerCount; customerCount++)
        {
			for (int i = 0; i < hoSceneController.customers[customerCount].itemsWanted.Count; i++)
            {
				if (hoSystem.hoItems[hoSceneController.customers[customerCount].itemsWanted[i]].custIndex.Count > 0)
				{
					for (int j = 0; j < hoSystem.hoItems[hoSceneController.customers[customerCount].itemsWanted[i]].items.Count; j++)
                    {
						if (!hoSystem.hoItems[hoSceneController.customers[customerCount].itemsWanted[i]].items[j].found && hoSystem.hoItems[hoSceneController.customers[customerCount].itemsWanted[i]].items[j].gameObject.activeSelf)
                        {
							float intersectionPoint = Utilities.IntersectionPercentage(hoSystem.hoItems[hoSceneController.customers[customerCount].itemsWanted[i]].items[j].spriteRenderer.bounds, thermometerBounds);
							if (intersectionPoint > maxIntersection)
							{
								maxIntersection = intersectionPoint;
							}
						}
					}
				}
			}
        }
		
		// The overlap percentage is scaled to 0–1: an overlap of 40 gives 0.4, which tints 40% of
		// the way from cyan to red and sets the freeze image alpha to 0.6.
		maxIntersection /= 100;
		colorEffect._Color = Color.Lerp(Color.cyan, Color.red, maxIntersection);
		freezeImg.color = Color.Lerp(Color.white, new Color(1, 1, 1, 0), maxIntersection);
	}
    public IEnumerator SetTimer(float timeSpan)
	{
		float totalTime = timeSpan;
        while (timeSpan > 0)
        {
			yield return new WaitForSeconds(0.1f);
			timeSpan -= 0.1f;
			// The fill is remaining time over total time, so 12 of 15 seconds left gives 0.8.
			timeImg.fillAmount = timeSpan / totalTime;
        }
		// When time runs out, the code clears the flag, hides the object, and resets the fill to
		// full for the next enable.
		hoSystem.thermometerActivated = false;
		gameObject.SetActive(false);
		timeImg.fillAmount = 1;
    }
}
