/*
 * Shows one crafting material as a tile: how many the player owns against the amount needed, the
 * name tinted by rarity, an icon and a rarity ribbon with its label. Init stores the row and the
 * required amount, redraws through UpdateView and only then sets isInit. The owned count is read
 * from SaveManager.playerData.itemCollection, keyed by the row's _Id. The tap handler is attached
 * while the tile is enabled; with the cheat setting on, a tap sets the owned count to the required
 * amount and refreshes the craft window.
 */
using System;
using Google2u;
using TMPro;
using TouchScript.Gestures;
using UnityEngine;
using UnityEngine.UI;

public class CraftMaterialTileController : MonoBehaviour
{
    public ItemCollectionRow data;
    public TextMeshProUGUI quantityText;
    public TextMeshProUGUI nameText;
    public Image itemCollectionImage;
    public Image itemCollectionRarityImage;
    public TextMeshProUGUI itemCollectionRarityText;
    public int amount;
    public TapGesture tapGesture;
    public bool isInit = false;

    /// <summary>
    /// The three rarity arrays below are all indexed by data._Rarity, so a row's rarity must be 0
    /// to 3.
    /// </summary>
    private readonly Color32[] rarityColor = new[]
    {
        new Color32(97,88,87,255),
        new Color32(48,131,195,255),
        new Color32(227,110,48,255),
        new Color32(142,44,243,255)
    };

    private readonly string[] rarityRibbonSpriteName = new[]
    {
        "common_ribbon",
        "uncommon_ribbon",
        "rare_ribbon",
        "epic_ribbon"
    };
    private readonly string[] rarityName = new[]
    {
        "common",
        "uncommon",
        "rare",
        "epic"
    };
    
    private void Start()
    {
    }
    
    #region Events

    private void OnEnable()
    {
        tapGesture.Tapped += OnTapped;
    }

    private void OnDisable()
    {
        tapGesture.Tapped -= OnTapped;
    }
    
    #endregion
    
    public void Init(ItemCollectionRow data, int amount)
    {
        this.data = data;
        this.amount = amount;
        UpdateView();
        isInit = true;
    }

    public void OnTapped(object obj, EventArgs e)
    {
        if (Settings.cheatActivate)
        {
            // Adding (amount - owned) to owned leaves the count equal to amount. For example, 3
            // owned and 10 needed gives 3 + 7 = 10. If more than the amount is owned, the count
            // goes down to the amount.
            SaveManager.playerData.itemCollection[data._Id] += (amount - SaveManager.playerData.itemCollection[data._Id]);
            Core.Instance.windowManager.GetWindowController<WCraft>().UpdateContentView();
        }
    }

    public void UpdateView()
    {
        if (data == null)
        {
            return;
        }

        quantityText.SetText(SaveManager.playerData.itemCollection[data._Id] + "/" + amount);
        // Owning at least the amount turns the quantity text green; owning less turns it red.
        if (SaveManager.playerData.itemCollection[data._Id] >= amount)
        {
            quantityText.GetComponent<TextMeshProUGUI>().color = new Color32(50,242,0,255);
        }
        else
        {
            quantityText.GetComponent<TextMeshProUGUI>().color = new Color32(242,0,0,255);
        }
        
        nameText.SetText(data._Name);
        nameText.color = rarityColor[data._Rarity];

        // The icon key is the lower-cased name with spaces turned into underscores, so "Iron Ore"
        // looks up "iron_ore".
        var spriteName = data._Name.ToLower().Replace(" ", "_");
        itemCollectionImage.sprite = Core.Instance.iconsAtlas[spriteName];
        itemCollectionImage.SetNativeSize();
        // Mathf.Max returns a float, so this is float division. The longer native side is scaled
        // to 67 units; a 134 by 100 sprite gets a factor of 0.5.
        var scaleF =  67 / Mathf.Max(itemCollectionImage.rectTransform.rect.width,
                         itemCollectionImage.rectTransform.rect.height);
        itemCollectionImage.rectTransform.localScale = new Vector3(scaleF, scaleF);
        
        itemCollectionRarityImage.sprite = Core.Instance.windowAtlas[rarityRibbonSpriteName[data._Rarity]];
        itemCollectionRarityText.SetText(rarityName[data._Rarity]);
    }

    private void Update()
    {
    }
}
