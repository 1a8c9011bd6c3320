/*
 * Shows a new-room unlock notice. InitWithData turns the room ID's enum name into a spaced title
 * and loads the matching preview sprite, and the ok button closes the active window.
 */
using Google2u;
using AlveZo.Assets.Scripts.Model;
using Lean.Localization;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using TMPro;


namespace Windows.Decor
{
    public class WUnlockNewRoom : MonoBehaviour
    {
        public Image previewImg;
        public TextMeshProUGUI titleText;
    
        public WUnlockNewRoom()
        {
        }
    
        void InitWithData(NewRoomData data)
        {
            RoomID roomId = data.roomID;

            titleText.text = Utilities.AddSpacesToSentence(roomId.ToString());
            // The resource path is built from the spaced title text, not the raw enum name, so
            // preview assets must be named after that text plus _preview. A missing asset yields a
            // null sprite.
            previewImg.sprite = Resources.Load<Sprite>("DecorScene/Previews/" + titleText.text + "_preview");
        }

        public void OnButtonClick(string btnName)
        {
            switch (btnName)
            {
                case "ok":
                
                    Singleton<Core>.Instance.windowManager.CloseActiveWindow();
                
                    break;
            }
        }
    }

}
