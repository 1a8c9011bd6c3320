/*
 * Lays out the items to memorize inside the Background child, shows a countdown and closes the
 * window when it runs out. InitWithData places the items. OnWindowOpened starts UpdateTimerText,
 * which waits for the loading tween, sets memorizeTimer to five seconds per item and refreshes the
 * label. Update meanwhile decrements the same field and closes the window once it passes -1.
 * Closing, by timer or the start button, unpauses the level timer.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using TMPro;

namespace Windows.HO
{
    public class WMemorize : MonoBehaviour
    {
        Transform containerTf;
        public TextMeshProUGUI memorizeTimerText;

        /// <summary>
        /// Starts at 100 so Update cannot close the window before UpdateTimerText sets the real
        /// duration.
        /// </summary>
        float memorizeTimer = 100f;

        #region PRIVATE_METHOD

        private void InitWithData(List<GameObject> data)
        {
            containerTf = transform.FindChild("Background");
            int count = data.Count;
            if (HOGameplayManager.HOSearchMode == HOSearchMode.Word)
            {
                for (int i = 0; i < count; i++)
                {
                    // Word mode uses two columns at x -112 and 88, with rows 50 apart, and a lone
                    // last item moves to x -12. For 5 items, rows sit at y 80, 30 and -20.
                    data[i].transform.position = new Vector2(
                        i % 2 * 200 - 112 + (i == count - 1 && (i % 2 == 0) ? 100 : 0),
                        Mathf.Floor((count - 1) / 2) * 40 - Mathf.Floor(i / 2) * 50
                        );
                    // Passing false keeps the transform's local values rather than its world
                    // position.
                    data[i].transform.SetParent(containerTf, false);

                }
            }
            else
            {
                int horizontalCount = 0, verticalCount = 0;
                
                for (int i = 0; i < count; i++)
                {
                    // Uses three columns at x -172, 8 and 188, with rows 90 apart. A partial last
                    // row shifts right by 90 per missing item, so with 4 items the fourth lands at
                    // x 8, y -40.
                    data[i].transform.position = new Vector2(
                        horizontalCount * 180 - 172 + (count % 3 != 0 && Mathf.Floor(count / 3) == verticalCount ? 90 * (3 - (count % 3)) : 0),
                        verticalCount * -90 + Mathf.Floor((count - 1) / 3) * 50
                        );
                    horizontalCount++;
                    if (horizontalCount > 2)
                    {
                        horizontalCount = 0;
                        verticalCount++;
                    }
                    data[i].transform.SetParent(containerTf, false);
                }
            }
            memorizeTimerText.text = "Game will start in " + Mathf.CeilToInt(5f * HOUtilities.GetTotalItems()) + " s";
        }
        #endregion
        #region UNITY_CONTROLS
        private void OnWindowOpened()
        {
            StartCoroutine(UpdateTimerText());
        }

        // Update is called once per frame
        void Update()
        {
            if (Core.Instance.isLoadingScene)
                return;

            #region Auto_Close_Memorize_WIndow
            if (memorizeTimer > -1)
            {
                // Unscaled time keeps counting when the time scale is 0. Running on to -1 keeps
                // the window open about a second while the label reads 0.
                memorizeTimer -= Time.unscaledDeltaTime;
            }
            else
            {
                Core.Instance.windowManager.CloseActiveWindow(true);
            }
            #endregion
        }
        #endregion

        #region UI_CONTROL
        IEnumerator UpdateTimerText()
        {
            while (!Core.Instance.loadingController.IsDoneTweenOut)
                yield return null;
            // Five seconds per item, so 4 items give 20 seconds.
            memorizeTimer = 5f * HOUtilities.GetTotalItems();
            while (memorizeTimer > -1)
            {
                memorizeTimerText.text = "Game will start in " + Mathf.CeilToInt(memorizeTimer) + " s";
                yield return new WaitForSeconds(0.2f);
            }
            
        }

        private void OnWindowClosed()
        {
            StopCoroutine(UpdateTimerText());
            GameObject.FindWithTag("GameController").GetComponent<HiddenObjectSceneController>().timerManager.paused = false;
        }

        public void OnButtonClick(string btnName)
        {
            SoundManager.PlaySFX("button_click");
            switch (btnName)
            {
                case ("start"):
                    Core.Instance.windowManager.CloseActiveWindow(true);
                    break;
            }
        }
        #endregion
    }
}
