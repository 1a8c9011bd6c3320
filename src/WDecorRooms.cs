/*
 * Fills one row per RoomID value in a UI list. The template object is reused as the first row and
 * cloned for the rest. Each row's name, preview, description, star rating and button come from the
 * saved player data and the decor and experience managers. Start must create both lists before the
 * first UpdateList call, and later calls refresh the same rows in place. Buttons are stored in row
 * order, so a click maps back to a room index by its position in btnAr.
 */
using Lean.Localization;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using Google2u;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class WDecorRooms : MonoBehaviour
{
    public Transform listParent;
    public GameObject listGOTemplate;
    private List<GameObject> listGOAr;
    private List<UnityEngine.UI.Button> btnAr;

    void Start()
    {
        listGOAr = new List<GameObject>();
        btnAr = new List<UnityEngine.UI.Button>();
        // The template itself becomes row 0, so only rows from index 1 onward are instantiated.
        listGOAr.Add(listGOTemplate);

        UpdateList();
    }

    public void UpdateList()
    {
        var array = Enum.GetValues(typeof(RoomID));
        for (int i = 0; i < array.Length; i++)
        {

            GameObject go;
            // Existing rows are reused, so a repeat call creates nothing new unless the enum has
            // more values than there are rows.
            if (i >= listGOAr.Count)
            {
                go = Instantiate(listGOTemplate, Vector3.zero, Quaternion.identity, listParent);
                listGOAr.Add(go);
            }
            else
            {
                go = listGOAr[i];
            }
            // The loop index i is also the room index into playerData's arrays and into RoomsList
            // rows, so all of them must follow the enum's order.
            var roomID = (RoomID)array.GetValue(i);
            var roomName = go.transform.Find("Room Name").GetComponent<TextMeshProUGUI>();
            var roomDesc = go.transform.Find("Description BG/Description Text").GetComponent<TextMeshProUGUI>();
            var preview = go.transform.Find("Preview/Room Preview").GetComponent<Image>();
            var roomBtn = go.transform.Find("Go Button").GetComponent<UnityEngine.UI.Button>();



            var starGO = go.transform.Find("Star Container").gameObject;

            roomName.text=  Utilities.AddSpacesToSentence(roomID.ToString());
            // The sprite path is built from the displayed name rather than the raw enum name, so
            // preview assets must be named after that text followed by "_preview".
            preview.sprite=Resources.Load<Sprite>("DecorScene/Previews/"+roomName.text + "_preview");


            //current room
           roomBtn.gameObject.SetActive(!( i==SaveManager.playerData.currentRoom));

            if (SaveManager.playerData.roomUnlocked[i])
            {
                List<Image> starAr = new List<Image>();
                for (int y = 0; y < 5; y++)
                {
                    starAr.Add(starGO.transform.Find("Star " + (y + 1) + "/Fill").GetComponent<Image>());
                }


                roomDesc.text =String.Format(LeanLocalization.GetTranslationText("room_desc"),
                                                                                Core.Instance.decorManager.GetBoughtDecorCount(roomID),             //0
                                                                                Core.Instance.decorManager.GetTotalDecorCount(roomID),              //1
                                                                                SaveManager.playerData.playerLevel[i],  //2
                                                                                Core.Instance.expManager.MaxLevelCap(i),//3
                                                                                Core.Instance.decorManager.GetTotalCraftDecorCompleted(roomID), //4
                                                                                Core.Instance.decorManager.GetTotalCraftDecor(roomID)); //5
                starGO.SetActive(true);

                // Progress adds bought decor, player level and completed crafts, then divides by
                // their maxima. For example, (10+3+2)/(20+5+5) = 0.5, and times 5 gives 2.5 stars.
                double numerator = Core.Instance.decorManager.GetBoughtDecorCount(roomID)+SaveManager.playerData.playerLevel[i] + Core.Instance.decorManager.GetTotalCraftDecorCompleted(roomID);
                double denominator = Core.Instance.decorManager.GetTotalDecorCount(roomID) + Core.Instance.expManager.MaxLevelCap(i)+ Core.Instance.decorManager.GetTotalCraftDecor(roomID);


                UpdateStar(starAr, (numerator/ denominator)* 5);

                //roomSelect Btn
                roomBtn.image.sprite = Core.Instance.windowAtlas["blue_button"];
                roomBtn.GetComponentInChildren<TextMeshProUGUI>().text =LeanLocalization.GetTranslationText("go");
            }
            else
            {
                starGO.SetActive(false);
                // Locked rows show the required level and the required room from sheet row i.
                // Underscores in the room name become spaces, and the name is lowercased before
                // being title-cased.
                roomDesc.text =String.Format(LeanLocalization.GetTranslationText( "room_locked_desc"), Google2u.RoomsList.Instance.Rows[i]._Req_Level.ToString(), Utilities.ToTitleCase(Google2u.RoomsList.Instance.Rows[i]._Req_Room.Replace("_", " ").ToLower()));

                roomBtn.image.sprite = Core.Instance.windowAtlas["red_button"];
                roomBtn.GetComponentInChildren<TextMeshProUGUI>().text= LeanLocalization.GetTranslationText("locked");
            }

            // Each button gets its listener and its btnAr entry once, on the first call that fills
            // its row.
            if (!btnAr.Contains(roomBtn))
            {
                // The lambda captures this row's button, so a click hands that button to
                // OnRoomBtnClicked, which looks up its index.
                roomBtn.onClick.AddListener(() => OnRoomBtnClicked(roomBtn));
                btnAr.Add(roomBtn);
            }
        }
    }

    /// <summary>
    /// Stars below floor(completed) are filled, the rest are cleared, and the star at the floor
    /// index gets the fractional part. For example, 2.5 fills stars 0 and 1 and half-fills star 2.
    /// At exactly 5.0 the index equals the list count, so the partial step is skipped.
    /// </summary>
    public void UpdateStar(List<Image> starAr,double completed)
    {
        int completedInt = (int)Math.Floor(completed);

        for (int i = 0; i < 5; i++)
        {
            if (i < completedInt)
            {
                starAr[i].fillAmount = 1;
            }
            else
            {
                starAr[i].fillAmount = 0;
            }
        }
        if(completedInt<starAr.Count)
        starAr[completedInt].fillAmount =(float) (completed-completedInt);
    }

    /// <summary>
    /// Recovers the room index from the button's position in btnAr. A locked room returns with
    /// nothing changed; an unlocked one is made the current room, the game is saved, and then the
    /// decor scene loads.
    /// </summary>
    public void OnRoomBtnClicked(System.Object btn)
    {
        // Check if the selected room is unlocked
        int currentRoom= btnAr.IndexOf((Button)btn);
        if (!SaveManager.playerData.roomUnlocked[currentRoom])
        {
            return;
        }

        SaveManager.playerData.currentRoom = currentRoom;

        SaveManager.SaveGame();
        Core.Instance.LoadScene(SceneID.DecorScene);
    }
}
