/*
 * Shows one crafting recipe as a tile holding its material tiles, the prize it gives and a craft
 * button coloured by whether the player holds enough materials. Init parses the recipe and must
 * run before anything else. A craft deducts the materials from
 * SaveManager.playerData.itemCollection and saves. It then either pays the recipe's reward, when
 * the decoration is already owned, or unlocks and builds the decoration in the current room.
 * Finally it hands off to the WCraft window's completion tween, which calls back into the window's
 * category refresh.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class CraftItemTileController : MonoBehaviour
{
    public GameObject    divider;
    public GameObject    craftButton;
    public List<GameObject>  CraftMaterialsGO;
    /// <summary>
    /// The recipe row that Init sets; every other member reads it.
    /// </summary>
    public Google2u.CraftRow          craftData;
    public Image         prize;
    public TextMeshProUGUI     prizeAmount;

	// Use this for initialization
	void Start ()
    {

    }

    /// <summary>
    /// need to call after select decoration
    /// </summary>
    public void Init(Google2u.CraftRow data, int roomIdx = -1)
    {
        craftData = data;
        // Material entries are "name:amount"; "wood:3" fills material tile i with the item named
        // wood and an amount of 3, so CraftMaterialsGO needs at least as many entries as the
        // recipe has materials.
        for (int i = 0; i < craftData._Material.Count; i++)
        {
            var x = craftData._Material[i].Split(':');
            var materialName = x[0];
            int materialAmount = int.Parse(x[1]);
            var materialItem = Utilities.GetItemCollectionByName(materialName);
            var materialTile = CraftMaterialsGO[i].GetComponent<CraftMaterialTileController>();

            materialTile.Init(materialItem, materialAmount);
        }

        craftButton.GetComponent<Button>().onClick.AddListener(() => OnCraftButtonClick());
        UpdateView(roomIdx);
    }

	void OnCraftButtonClick()
    {
        // Clicking without enough materials does nothing; the red button sprite is the only
        // feedback.
        if(IsMaterialEnough())
        {
            //deduct items
            for (int i = 0; i < CraftMaterialsGO.Count; i++)
            {
                var materialController = CraftMaterialsGO[i].GetComponent<CraftMaterialTileController>();
                // IsMaterialEnough has already checked every tile, so no count drops below its
                // required amount here.
                SaveManager.playerData.itemCollection[materialController.data._Id] -= materialController.amount;
            }

            // The save happens right after the deduction, before the prize is granted.
            SaveManager.SaveGame(true);

            //grant item
            Google2u.DecorDataRow decor = null;

            // An owned decoration yields the recipe reward instead, so crafting it twice never
            // grants the decoration again.
            if (Singleton<Core>.Instance.decorManager.IsOwned(craftData._CategoryIdx, craftData._OptionIdx))
            {
                var prize = craftData._Reward.Split(':');
                var prizeType = prize[0].ToLower();
                var prizeAmount = int.Parse(prize[1]);
                Utilities.AddRegular(Utilities.ParseRegular(prizeAmount + " " + prizeType, ParseRegularFormat.NormalWithAmount));
            }
            else
            {
                // The unlock and the build both target the current room, not the roomIdx given to
                // Init.
                Singleton<Core>.Instance.decorManager.UnlockDecor(SaveManager.playerData.currentRoom, craftData._CategoryIdx, craftData._OptionIdx);

                Singleton<Core>.Instance.decorManager.Build(SaveManager.playerData.currentRoom, craftData._CategoryIdx, craftData._OptionIdx);

                // The decoration row is looked up only on this branch; on the reward branch the
                // tween receives null.
                decor = Google2u.DecorData.Instance.Rows.Find(x => x._CategoryIdx == craftData._CategoryIdx && x._OptionsIdx == craftData._OptionIdx && x._RoomIdx == SaveManager.playerData.currentRoom);
            }

            WrapperClass.LogEvent("Crafting Complete", new Dictionary<string, object>() { { "Craft Item", craftData._Name } });

            WCraft window = Singleton<Core>.Instance.windowManager.GetWindowController<WCraft>();
            window.TweenCompleteCraft(this, decor, window.OnCategoryChange);
        }
    }

    public bool IsMaterialEnough()
    {
        for (int i = 0; i < CraftMaterialsGO.Count; i++)
        {
            var materialController = CraftMaterialsGO[i].GetComponent<CraftMaterialTileController>();
            // Any single material that falls short makes the whole check false.
            if (SaveManager.playerData.itemCollection[materialController.data._Id] < materialController.amount)
            {
                return false;
            }
        }

        return true;
    }

    public void UpdateView(int roomIdx = -1)
    {
        // -1 means the player's current room.
        if (roomIdx == -1) roomIdx = SaveManager.playerData.currentRoom;
        if (Singleton<Core>.Instance.decorManager.IsOwned(craftData._CategoryIdx, craftData._OptionIdx))
        {
            var prize = craftData._Reward.Split(':');
            var prizeType = prize[0].ToLower();
            var prizeAmount = int.Parse(prize[1]);
            this.prize.sprite = Core.Instance.windowAtlas[prizeType];
            this.prizeAmount.gameObject.SetActive(true);
            this.prizeAmount.SetText("" + prizeAmount);
        }
        else
        {
            var decorScene = GameObject.FindGameObjectWithTag("GameController").GetComponent<DecorSceneController>();
            // The icon key joins the room's decoration name for the category with the option
            // index, so a category name "sofa" with option 2 gives "icon-sofa_2_icon".
            this.prize.sprite = decorScene.decorSceneAtlas["icon-" + DecorManager.DECOR_NAMES[roomIdx][craftData._CategoryIdx] + "_" + craftData._OptionIdx + "_icon"];
            this.prizeAmount.gameObject.SetActive(false);
        }

        // Object names number options from 1, so option 0 shows as "#1".
        this.prize.gameObject.name = craftData._Category + " #" + (1 + craftData._OptionIdx);
        craftButton.gameObject.name = craftData._Category + " #" + (1 + craftData._OptionIdx) + " Craft";
        this.prize.SetNativeSize();
        // Scales the native-size sprite so that its larger side becomes 67 units; a 134×100 sprite
        // gets a factor of 0.5.
        float rectFactor = 67 / Mathf.Max(this.prize.rectTransform.rect.width, this.prize.rectTransform.rect.height);

        this.prize.rectTransform.localScale = new Vector3(rectFactor, rectFactor);

        for (int i = 0; i < CraftMaterialsGO.Count; i++)
        {
            CraftMaterialsGO[i].GetComponent<CraftMaterialTileController>().UpdateView();
        }

        // The button is red when any material is short and blue when the recipe can be crafted.
        if(!IsMaterialEnough())
        {
            craftButton.GetComponent<Image>().sprite = Core.Instance.windowAtlas["red_button"];
        }
        else
        {
            craftButton.GetComponent<Image>().sprite = Core.Instance.windowAtlas["blue_button"];
        }

    }

    // Update is called once per frame
    void Update ()
    {

    }
}
