/*
 * Runs the room decoration shop UI: one category button per decor category, an options panel for
 * the chosen category, an info panel that shows price or requirements per option, and the buy,
 * craft, build and use actions. Awake clones the category buttons. ClickedDecorateButton reverts
 * the previous category's preview, stores the new category and starts a coroutine that places the
 * panel, fills the option icons and calls ClickedDecorateOptionsButton. That method lays out the
 * info panel for the option's currency and writes a phrase name on the buy button, and
 * OnButtonClick later reads that phrase to pick its action. decorSelectionIndex,
 * decorOptionsSelectionIndex and decorData are the shared state that ties these steps together,
 * and coin updates re-run the info panel while it is open.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using DG.Tweening;
using Google2u;
using Lean.Localization;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Most lookups are indexed by SaveManager.playerData.currentRoom, so a category index here only
/// has meaning within the current room's DECOR_NAMES and DECOR_OPTIONS_COUNT lists.
/// </summary>
public class DecorShopManager : MonoBehaviour
{
	/// <summary>
	/// Awake overwrites this with the Core singleton's decorManager, so any inspector value is
	/// replaced.
	/// </summary>
	public DecorManager decorManager;
	public DecorSceneController decorSceneController;
	public DecorItemsController decorItemsController;

	/// <summary>
	/// Scrolled horizontally by ScrollToCategory, and its horizontal flag is switched on after a
	/// normal purchase while dialogue id 4 is current.
	/// </summary>
	public ScrollRect decorShopScrollRect;

	public GameObject decorateOptionsPanel;
	/// <summary>
	/// Rebuilt by the coroutine in the same order as scrollContainer.data, so both lists hold the
	/// same option sprite at the same position.
	/// </summary>
	public List<Sprite> decorOptionsButtons;
	/// <summary>
	/// Holds a variant value taken from DECOR_OPTIONS_COUNT, not a list position; RefreshInfoPanel
	/// turns it back into a position with IndexOf, e.g. options [0,3,5] with 5 stored give position
	/// 2.
	/// </summary>
	int decorOptionsSelectionIndex;
	[HideInInspector]
	public int decorSelectionIndex;
	public Image buyButtonImage;
	public LeanLocalizedTextMeshPro buyButtonLocalizedText;
	public ScrollContainer scrollContainer;

	/// <summary>
	/// Set when the options panel is shown and cleared by CloseOptionsPanel.
	/// </summary>
	[HideInInspector] public bool isChoosingOption;
	/// <summary>
	/// Serves as category button 1 and as the template Awake clones for every other category.
	/// </summary>
	public GameObject firstDecorateButtonGO;
	/// <summary>
	/// The "Select" highlight child of the chosen category button; it is hidden again when another
	/// category is chosen or the panel closes.
	/// </summary>
	[HideInInspector] public GameObject currentSelectedCategoryGO;
	/// <summary>
	/// The "Item" Image of each category button, at the same index as its category.
	/// </summary>
	[HideInInspector] public List<Image> decorateBtnGOImages;
	public GameObject decorateCoinsPanel;

	public RectTransform decoratePanel;
	public RectTransform infoPanel;
	public RectTransform infoPanelBg;
	public Button upButton;
	public Button downButton;
	public Image blueprintImage;
	public TMPro.TextMeshProUGUI priceText;

	public RectTransform prestigeBG;
	public TMPro.TextMeshProUGUI prestigeText;

	public GameObject lockedDecorInfo;

	/// <summary>
	/// Table row of the option last shown in the info panel; OnButtonClick reads its price, and the
	/// craft path passes it to the premium window.
	/// </summary>
	Google2u.DecorDataRow decorData;
	public TMPro.TextMeshProUGUI lockedText;

	// Bind events for coins manager.
	void OnEnable()
	{
		CoinsManager coins = Singleton<Core>.Instance.coinsManager;
		coins.OnValueUpdated += OnCoinsUpdated;
	}

	// Unbind events for coins manager.
	void OnDisable()
	{
		// Returns early while Core is quitting, so the singleton is not reached during shutdown.
		if (Core.isQuitting) return;
		CoinsManager coins = Singleton<Core>.Instance.coinsManager;
		coins.OnValueUpdated -= OnCoinsUpdated;
	}

	void Awake()
	{
		decorManager = Singleton<Core>.Instance.decorManager;
		decorOptionsButtons = new List<Sprite>();

		List<GameObject> decorateBtnGO = new List<GameObject>();
		decorateBtnGOImages = new List<Image>();
		decorateBtnGO.Add(firstDecorateButtonGO);

		// Starts at 1 because the template already stands for the first category; with 5
		// categories this makes 4 clones named "Decor Category Button 2" to "5" under the same
		// parent.
		for (int i = 1; i < DecorManager.DECOR_NAMES[SaveManager.playerData.currentRoom].Count; i++)
		{
			GameObject go = Instantiate(firstDecorateButtonGO, Vector3.zero, Quaternion.identity, firstDecorateButtonGO.transform.parent) as GameObject;
			go.name = "Decor Category Button " + (i + 1);
			decorateBtnGO.Add(go);
		}

		for (int i = 0; i < DecorManager.DECOR_NAMES[SaveManager.playerData.currentRoom].Count; i++)
		{
			// Each button's "Item" child carries both the Image that gets the category sprite and
			// the Button that receives clicks.
			Image img = decorateBtnGO[i].transform.Find("Item").GetComponent<Image>();
			decorateBtnGOImages.Add(img);
			Button btnComp = decorateBtnGO[i].transform.Find("Item").GetComponent<Button>();
			// A C# for loop shares one variable across iterations, so this copy gives each
			// listener its own category index.
			int idx = i;
			btnComp.onClick.AddListener(() => { ClickedDecorateButton(idx); });
		}
	}

	public void OnCoinsUpdated()
	{
		// Refresh UI if this panel is showing.
		if (this.decorateOptionsPanel.activeSelf)
			RefreshInfoPanel();
	}

	public void ScrollToCategory(int index, Action onComplete = null)
	{
		int totalCount = decorManager.GetTotalCategoryCount();
		// Normalized position is index over total, e.g. category 2 of 8 scrolls to 0.25 over half
		// a second.
		float normalizedYPos = index * 1f / totalCount;
		decorShopScrollRect.DOHorizontalNormalizedPos(normalizedYPos, 0.5f, false).OnComplete(() =>
		{
			if (onComplete != null)
				onComplete();
		});
	}

	/// <summary>
	/// options is a variant value, and -1 means show the variant already in use; the revert below
	/// runs before decorSelectionIndex changes, so it acts on the category being left, putting its
	/// variant in use back and hiding it when that is variant 0 and not owned.
	/// </summary>
	public void ClickedDecorateButton(int index, int options = -1)
	{
		//Revert back decoration.
		int variantInUse = decorManager.GetVariantInUse(decorSelectionIndex);
		bool isOwned = decorManager.IsOwned(decorSelectionIndex, variantInUse);
		decorItemsController.ChangeDecor(decorSelectionIndex, variantInUse);
		if (variantInUse == 0 && !isOwned)
		{
			decorItemsController.HideDecor(decorSelectionIndex);
		}

		//Assign new selection index.
		decorSelectionIndex = index;

		DecorDataIndex data = new DecorDataIndex() { category = index, option = options };
		// Started by its method name with the category and option packed into one DecorDataIndex
		// argument.
		StartCoroutine("ClickedDecorateButtonCor", data);
	}

	IEnumerator ClickedDecorateButtonCor(DecorDataIndex data)
	{
		// Input stays blocked while the panel is set up and is released further down only when no
		// dialogue is showing.
		Singleton<Core>.Instance.blockInput = true;

		if (currentSelectedCategoryGO != null)
		{
			currentSelectedCategoryGO.SetActive(false);
		}
		//Show highlight for current selected button
		currentSelectedCategoryGO = decorateBtnGOImages[data.category].transform.Find("Select").gameObject;
		currentSelectedCategoryGO.SetActive(true);

		//Reset position of current completion list
		decorateOptionsPanel.transform.localPosition = GetDecorOptionsPanelPosition(data.category);

		// Flipping mirrors panels with a negative X scale; the else branch only resets prestigeBG
		// and the arrow, because ResetInfoPanelPosition already reset decoratePanel and
		// infoPanelBg.
		if (GetDecorOptionsPanelFlip(data.category))
		{
			decoratePanel.localScale = new Vector3(-1, 1, 1);
			infoPanelBg.localScale = new Vector3(-1, 1, 1);
			prestigeBG.localScale = new Vector3(-1, 1, 1);

			infoPanel.localPosition = new Vector3(56f, 0, 0);
			infoPanel.Find("Arrow").localPosition = new Vector3(-65.5f, 0, 0);
			infoPanel.Find("Arrow").localScale = new Vector3(-1, 1, 1);

			upButton.transform.rotation = Quaternion.Euler(0, 0, 215);
			downButton.transform.rotation = Quaternion.Euler(0, 0, -45);
			upButton.transform.localPosition = new Vector3(-84.275f, 85f, 0);
			downButton.transform.localPosition = new Vector3(-84.275f, -85, 0);
		}
		else
		{
			prestigeBG.localScale = new Vector3(1, 1, 1);

			infoPanel.Find("Arrow").localPosition = new Vector3(55.5f, 0, 0);
			infoPanel.Find("Arrow").localScale = new Vector3(1, 1, 1);

			upButton.transform.rotation = Quaternion.Euler(0, 0, 135);
			downButton.transform.rotation = Quaternion.Euler(0, 0, 45);
			upButton.transform.localPosition = new Vector3(84.275f, 85f, 0);
			downButton.transform.localPosition = new Vector3(84.275f, -85, 0);
		}

		//Show Panel.
		decorateOptionsPanel.SetActive(true);
		isChoosingOption = true;

		yield return null;

		// Sprite keys are "icon-" plus category name, "_", variant and "_icon", e.g. category
		// "lamp" variant 3 gives "icon-lamp_3_icon"; scroll position i thus matches option
		// position i.
		decorOptionsButtons.Clear();
		scrollContainer.data.Clear();
		for (int i = 0; i < Singleton<Core>.Instance.decorManager.DECOR_OPTIONS_COUNT[SaveManager.playerData.currentRoom][data.category].Count; i++)
		{
			decorOptionsButtons.Add(decorSceneController.decorSceneAtlas["icon-" + DecorManager.DECOR_NAMES[SaveManager.playerData.currentRoom][data.category] + "_" +
			Singleton<Core>.Instance.decorManager.DECOR_OPTIONS_COUNT[SaveManager.playerData.currentRoom][data.category][i] + "_icon"]);
			scrollContainer.data.Add(decorSceneController.decorSceneAtlas["icon-" + DecorManager.DECOR_NAMES[SaveManager.playerData.currentRoom][data.category] + "_" +
				Singleton<Core>.Instance.decorManager.DECOR_OPTIONS_COUNT[SaveManager.playerData.currentRoom][data.category][i] + "_icon"]);
		}

		int variantInUse = Singleton<Core>.Instance.decorManager.GetVariantInUse(data.category);
		// Position of the variant in use within the category's option list, or -1 if it is not
		// listed.
		int variantInUseIndex = decorManager.DECOR_OPTIONS_COUNT[SaveManager.playerData.currentRoom][data.category].IndexOf(variantInUse);

		// Use the last used decor.
		int optionIndex;
		// With no requested option the variant in use is shown; a requested variant missing from
		// the list also falls back to it.
		if (data.option == -1)
		{
			optionIndex = variantInUseIndex;
			scrollContainer.resetToPosition(variantInUseIndex);
		}
		else
		{
			optionIndex = decorManager.DECOR_OPTIONS_COUNT[SaveManager.playerData.currentRoom][data.category].IndexOf(data.option);

			// This is in case the original decor got deleted... (for some reason).
			if (optionIndex == -1)
			{
				optionIndex = variantInUseIndex;
				scrollContainer.resetToPosition(variantInUseIndex);
			}
			else
			{
				scrollContainer.resetToPosition(optionIndex);
			}
		}

		// Set viewing on the decor in use/selected.
		if (!(Singleton<Core>.Instance.dialogueManager.IsShowing))
		{
			Singleton<Core>.Instance.blockInput = false;
		}

		yield return null;

		if (Singleton<Core>.Instance.dialogueManager.currentDialogueId != 14 && Singleton<Core>.Instance.dialogueManager.currentDialogueId != 16)
		{
			ClickedDecorateOptionsButton(optionIndex);
		}
		else
		{
			ClickedDecorateOptionsButton(optionIndex);
		}

		yield return null;

		// Fired only after the option has been shown, followed by the coins panel for this shop.
		Singleton<Core>.Instance.dialogueManager.DialogueEvent.Invoke("decor_option_openned");
		Singleton<Core>.Instance.coinsManager.SetPanel(decorateCoinsPanel, true, false);
	}

	public void RefreshInfoPanel()
	{
		// If the stored variant is not in the list, IndexOf gives -1, which
		// ClickedDecorateOptionsButton clamps to position 0.
		ClickedDecorateOptionsButton(decorManager.DECOR_OPTIONS_COUNT[SaveManager.playerData.currentRoom][decorSelectionIndex].IndexOf(decorOptionsSelectionIndex));
	}

	/// <summary>
	/// index is a position in the category's option list. Every layout value is reset first so
	/// sizes from the previous option's currency do not carry over.
	/// </summary>
	public void ClickedDecorateOptionsButton(int index)
	{
		infoPanel.sizeDelta = new Vector2(120, 56);
		infoPanelBg.sizeDelta = new Vector2(0, 0);
		infoPanelBg.localPosition = new Vector2(0f, 0f);
		priceText.rectTransform.sizeDelta = new Vector2(100, 40);
		priceText.rectTransform.localPosition = new Vector2(-5, 5f);
		prestigeBG.sizeDelta = priceText.rectTransform.sizeDelta;
		prestigeBG.gameObject.SetActive(false);
		blueprintImage.gameObject.SetActive(false);

		// Clamps the position into range, e.g. with 4 options an index of 7 becomes 3 and -1
		// becomes 0.
		if (index < 0)
			index = 0;
		else if (index >= decorManager.DECOR_OPTIONS_COUNT[SaveManager.playerData.currentRoom][decorSelectionIndex].Count)
			index = decorManager.DECOR_OPTIONS_COUNT[SaveManager.playerData.currentRoom][decorSelectionIndex].Count - 1;

		// Turns the position into the variant value that DecorManager and the data table use.
		int variantInUsed = decorManager.DECOR_OPTIONS_COUNT[SaveManager.playerData.currentRoom][decorSelectionIndex][index];

		// FirstOrDefault gives null when no row matches category, option and room.
		decorData = Google2u.DecorData.Instance.Rows.FirstOrDefault(data => data._CategoryIdx == decorSelectionIndex && data._OptionsIdx == variantInUsed && data._RoomIdx == SaveManager.playerData.currentRoom);
		ResetLockedInfo();
		// Default text; the branches below overwrite it except for an owned option whose
		// requirement is met.
		priceText.text = LeanLocalization.GetTranslationText("bought");

		if (decorManager.IsUnlocked(SaveManager.playerData.currentRoom, decorSelectionIndex, variantInUsed))
		{
			buyButtonImage.gameObject.SetActive(true);
			buyButtonLocalizedText.gameObject.SetActive(true);
			lockedDecorInfo.SetActive(false);

			// Owned options end in three states: in use (green, "in_use"), usable (blue, "use"),
			// or requirement unmet (locked text, button hidden), and OnButtonClick acts on the
			// phrase set here.
			if (decorManager.IsOwned(decorSelectionIndex, variantInUsed))
			{
				if(decorManager.HasMetRequirement(decorSelectionIndex, variantInUsed))
				{
					lockedDecorInfo.SetActive(false);
					buyButtonImage.gameObject.SetActive(true);

					if (decorManager.GetVariantInUse(decorSelectionIndex) == variantInUsed)
					{
						buyButtonLocalizedText.PhraseName = "in_use";
						buyButtonImage.sprite = Singleton<Core>.Instance.windowAtlas["green_button"];
					}
					else
					{
						buyButtonLocalizedText.PhraseName = "use";
						buyButtonImage.sprite = Singleton<Core>.Instance.windowAtlas["blue_button"];
					}
				}
				//Owned, but locked, because you removed the addon that would make it usable again
				else
				{
					lockedDecorInfo.SetActive(true);

					priceText.text = LeanLocalization.GetTranslationText("locked");
					buyButtonImage.sprite = Singleton<Core>.Instance.windowAtlas["red_button"];
					buyButtonImage.gameObject.SetActive(false);
				}
			}
			else if (decorData._Currency == "money")
			{
				priceText.text = Utilities.GetIcon("money") + decorData._Price;
				prestigeText.text = Utilities.GetIcon("prestige_plain") + " " + decorData._Prestige;

				// The button stays active even when red, since OnButtonClick relies on TrySubtract
				// to refuse the purchase.
				if (Singleton<Core>.Instance.coinsManager.HasAmount(decorData._Price))
				{
					buyButtonImage.sprite = Singleton<Core>.Instance.windowAtlas["blue_button"];
				}
				else
				{
					buyButtonImage.sprite = Singleton<Core>.Instance.windowAtlas["red_button"];
				}

				prestigeBG.gameObject.SetActive(true);
				// The panel grows to 95 high; prestigeBG is top-aligned at 95/2 - 40/2 = 27.5 and
				// the price text drops to -40/2 + 5 = -15.
				infoPanel.sizeDelta = new Vector2(120, 95);
				prestigeBG.sizeDelta = new Vector2(120, 40);

				prestigeBG.localPosition = new Vector2(0, infoPanel.sizeDelta.y / 2 - prestigeBG.sizeDelta.y / 2);
				priceText.rectTransform.localPosition = new Vector2(-5, -priceText.rectTransform.sizeDelta.y / 2 + 5);

				buyButtonLocalizedText.PhraseName = "buy";
			}
			else if (decorData._Currency == "craft")
			{
				// Each entry is "Name:Amount"; every line gets one color tag when the owned count
				// reaches the amount and another when it falls short, then the icon and
				// "owned/needed".
				List<string> materialsNeeded = decorManager.GetMaterialNeeded(decorSelectionIndex, variantInUsed);
				priceText.text = string.Empty;
				prestigeText.text = Utilities.GetIcon("prestige_plain") + " " + decorData._Prestige;

				for (int i = 0; i < materialsNeeded.Count; i++)
				{
					string[] matdata = materialsNeeded[i].Split(':');
					ItemCollectionRow findIndex = Google2u.ItemCollection.Instance.Rows.Find(x => x._Name.Equals(matdata[0]));

					int playerCountIndex = SaveManager.playerData.itemCollection[findIndex._Id];
					priceText.text += playerCountIndex >= Int32.Parse(matdata[1]) ? "<color=#32F200FF>" : "<color=#F20000FF>";
					priceText.text += Utilities.GetIcon(Utilities.TitleCaseToSnakeCase(matdata[0])) + playerCountIndex + "/" + matdata[1];

					//line breaker
					if (i < materialsNeeded.Count - 1)
					{
						priceText.text += "\n";
					}

				}

				if (decorManager.HasEnoughMaterialsFor(decorSelectionIndex, variantInUsed))
				{
					buyButtonImage.sprite = Singleton<Core>.Instance.windowAtlas["blue_button"];
				}
				else
				{
					buyButtonImage.sprite = Singleton<Core>.Instance.windowAtlas["red_button"];
				}
				buyButtonLocalizedText.PhraseName = "craft";

				prestigeBG.gameObject.SetActive(true);
				prestigeBG.sizeDelta = new Vector2(120, 40);
				// Height 145 + 40 = 185; prestigeBG sits at 92.5 - 20 = 72.5 and the 120-high
				// price text at -92.5 + 60 + 20 = -12.5.
				infoPanel.sizeDelta = new Vector2(120, 145 + prestigeBG.sizeDelta.y);

				prestigeBG.localPosition = new Vector2(0, infoPanel.sizeDelta.y / 2 - prestigeBG.sizeDelta.y / 2);
				priceText.rectTransform.sizeDelta = new Vector2(100, 120);
				priceText.rectTransform.localPosition = new Vector2(-5, -infoPanel.sizeDelta.y / 2 + priceText.rectTransform.sizeDelta.y / 2 + 20);
			}
			else if (decorData._Currency == "blueprint")
			{
				// Only the first blueprint index of the row is compared with its price, and the
				// price text shows "owned/price".
				if (SaveManager.playerData.blueprintOwned[decorData._BluePrintIdx[0]] >= decorData._Price)
				{
					buyButtonImage.sprite = Singleton<Core>.Instance.windowAtlas["blue_button"];
				}
				else
				{
					buyButtonImage.sprite = Singleton<Core>.Instance.windowAtlas["red_button"];
				}

				buyButtonLocalizedText.PhraseName = "build";

				prestigeBG.gameObject.SetActive(true);
				prestigeBG.sizeDelta = new Vector2(120, 40);
				infoPanel.sizeDelta = new Vector2(120, 145 + prestigeBG.sizeDelta.y);
				prestigeBG.localPosition = new Vector2(0, infoPanel.sizeDelta.y / 2 - prestigeBG.sizeDelta.y / 2);
				prestigeText.text = Utilities.GetIcon("prestige_plain") + " " + decorData._Prestige;

				priceText.text = SaveManager.playerData.blueprintOwned[decorData._BluePrintIdx[0]] + "/" + decorData._Price;
				priceText.rectTransform.localPosition = new Vector2(-5, buyButtonImage.rectTransform.localPosition.y + priceText.rectTransform.sizeDelta.y - 10);

				blueprintImage.gameObject.SetActive(true);
				// The sprite key is the first blueprint name lowercased with spaces turned to
				// underscores, e.g. "Gold Print" becomes "gold_print".
				blueprintImage.sprite = Singleton<Core>.Instance.windowAtlas[decorData._Blueprint[0].ToLower().Replace(' ', '_')];
				blueprintImage.rectTransform.localPosition = new Vector2(-5, blueprintImage.rectTransform.localPosition.y);

				// While dialogue id 14 is current, an arrow points at the blueprint image.
				if (Singleton<Core>.Instance.dialogueManager.currentDialogueId == 14)
				{
					Singleton<Core>.Instance.dialogueManager.ShowArrow(blueprintImage.transform.position, DialogueManager.DialogueArrow.AUTO, 0.5f);
				}
			}
			else if (decorData._Currency == "event")
			{
				// Event items have no purchase path: the buy button is hidden and the widened
				// price text shows the event description.
				buyButtonImage.gameObject.SetActive(false);
				buyButtonLocalizedText.gameObject.SetActive(false);
				infoPanelBg.sizeDelta = new Vector2(120, 50);
				infoPanelBg.localPosition = new Vector2(60f, 25f);
				priceText.rectTransform.sizeDelta = new Vector2(220, 90);
				priceText.rectTransform.localPosition = new Vector2(60f, 25f);
				priceText.text = decorData._EventDescription;
			}
		}
		else
		{
			buyButtonLocalizedText.gameObject.SetActive(false);
			lockedDecorInfo.SetActive(true);
			// Literal backslash-n sequences from the table become real line breaks here.
			lockedText.text = LeanLocalization.GetTranslationText("requirement") + ": " + (string)(decorData._RequirementsDisplayed.Replace("\\n", "\n"));

			//replace icon text (it's a string so I couldn't do it in the CSV)
			List<string> requirements = decorData._Requirements;
			// A lowercased copy is used for icon substitution, and the first letter is uppercased
			// again after each replacement.
			string reqTxt = decorData._RequirementsDisplayed.ToLower();

			for (int i = 0; i < requirements.Count; i++)
			{
				String[] requirement = requirements[i].Split(':');
				string reqName = requirement[0].ToLower();

				// Only "decor_bought" and "decor_use" requirements name a category; the first word
				// after the colon is taken as its name.
				if (reqName != "decor_bought" && reqName != "decor_use")
				{
					continue;
				}
				string reqDataName = requirement[1].ToLower().Split(' ')[0];

				if (Array.IndexOf(DecorManager.DECOR_NAMES[SaveManager.playerData.currentRoom].ToArray(), reqDataName) > -1)
				{
					// The name with underscores as spaces is a regex pattern whose first match
					// becomes an icon, e.g. "decor_bought:wall_shelf 2" replaces "wall shelf"
					// once.
					Regex replacer = new Regex(reqDataName.Replace("_", " "));
					reqTxt = replacer.Replace(reqTxt, Utilities.GetIcon("decor_" + SaveManager.playerData.currentRoom + "-" + reqDataName + "_icon"), 1);
					reqTxt = reqTxt[0].ToString().ToUpper() + reqTxt.Substring(1);
					lockedText.text = LeanLocalization.GetTranslationText("requirement") + ": " + reqTxt;
				}
			}

			priceText.text = LeanLocalization.GetTranslationText("locked");
			buyButtonLocalizedText.PhraseName = "locked";
			buyButtonImage.sprite = Singleton<Core>.Instance.windowAtlas["red_button"];
			buyButtonImage.gameObject.SetActive(false);
		}

		Singleton<Core>.Instance.dialogueManager.DialogueEvent.Invoke("decor_info_panel_showed");

		// Change decoration to the one selected.
		decorItemsController.ChangeDecor(decorSelectionIndex, variantInUsed);
		// Stored as a variant value, which the purchase actions and RefreshInfoPanel read.
		decorOptionsSelectionIndex = variantInUsed;
	}

	public void UpdateDecorateButtonSprites()
	{
		for (int i = 0; i < DecorManager.DECOR_NAMES[SaveManager.playerData.currentRoom].Count; i++)
		{
			// The category sprite key is "decor_" plus room, "-", category name and "_icon".
			decorateBtnGOImages[i].sprite = Singleton<Core>.Instance.windowAtlas["decor_" + SaveManager.playerData.currentRoom + "-" + DecorManager.DECOR_NAMES[SaveManager.playerData.currentRoom][i] + "_icon"];
			decorateBtnGOImages[i].SetNativeSize();
			GameObject decorateBtnImgGO = decorateBtnGOImages[i].transform.Find("Icon").gameObject;

			//Show if there are decor that require a new addon
			for (int j = 0; j < Singleton<Core>.Instance.decorManager.DECOR_OPTIONS_COUNT[SaveManager.playerData.currentRoom][i].Count; j++)
			{
				int index = Singleton<Core>.Instance.decorManager.DECOR_OPTIONS_COUNT[SaveManager.playerData.currentRoom][i][j];
				Google2u.DecorDataRow hidden = Google2u.DecorData.Instance.Rows.FirstOrDefault(data => data._CategoryIdx == i && data._OptionsIdx == index && data._RoomIdx == SaveManager.playerData.currentRoom);

				if (SaveManager.playerData.decorCategoryUnlocked[SaveManager.playerData.currentRoom][i] || Utilities.CheckRequirements(SaveManager.playerData.currentRoom, hidden._Requirements))
				{
					SaveManager.playerData.decorCategoryUnlocked[SaveManager.playerData.currentRoom][i] = true;
					continue;
				}

				decorateBtnImgGO.GetComponent<Image>().sprite = Singleton<Core>.Instance.windowAtlas["padlock"];
				decorateBtnImgGO.SetActive(true);
				break;
			}
		}
	}

	/// <summary>
	/// For "info_panel" the action comes from the phrase name ClickedDecorateOptionsButton last set
	/// on the buy button.
	/// </summary>
	public void OnButtonClick(string btnName)
	{
		SoundManager.PlaySFX("button_click");

		switch (btnName)
		{
			case "close":
				CloseOptionsPanel();
				break;
			case "info_panel":
				if (buyButtonLocalizedText.PhraseName == "in_use" || buyButtonLocalizedText.PhraseName == "locked")
				{
					return;
				}
				else if (buyButtonLocalizedText.PhraseName.Contains("buy") || buyButtonLocalizedText.PhraseName == "claim") 
				{
					if (Singleton<Core>.Instance.coinsManager.TrySubtract(decorData._Price))
					{
						SoundManager.PlaySFX(SoundManager.LoadFromGroup("decor_purchase"));

						decorManager.Buy(SaveManager.playerData.currentRoom, decorSelectionIndex, decorOptionsSelectionIndex);

						// An owned result is put in use at once; otherwise the info panel is
						// redrawn.
						if (decorManager.IsOwned(decorSelectionIndex, decorOptionsSelectionIndex))
						{
							decorManager.Use(decorSelectionIndex, decorOptionsSelectionIndex);
						}
						else
						{
							RefreshInfoPanel();
						}

						// If buying the decor normally.
						if (buyButtonLocalizedText.PhraseName == "buy")
						{
							Singleton<Core>.Instance.blockInput = true;
							Singleton<Core>.Instance.ClearUnblockableObjects();
							if (Singleton<Core>.Instance.dialogueManager.currentDialogueId == 4)
							{
								decorShopScrollRect.horizontal = true;
							}
							Singleton<Core>.Instance.dialogueManager.DialogueEvent.Invoke("decor_bought");

							CloseOptionsPanel();

							// The row is looked up again from the stored variant for its prestige
							// and its room name in the analytics event.
							var selectedDecor = Google2u.DecorData.Instance.Rows.FirstOrDefault(data => data._CategoryIdx == decorSelectionIndex && data._OptionsIdx == decorOptionsSelectionIndex && data._RoomIdx == SaveManager.playerData.currentRoom);
							Singleton<Core>.Instance.expManager.Add(selectedDecor._Prestige, true, default(Vector2));

							decorSceneController.checkCanBuyDecor();
							UpdateDecorateButtonSprites();
							Singleton<Core>.Instance.blockInput = false;
               
							WrapperClass.LogEvent("Buy New Decor", new Dictionary<string, object>
							{
								{ "Room", selectedDecor._Room }
							});
						}
					}
				}
				else if (buyButtonLocalizedText.PhraseName == "craft")
				{
					// The first pass checks each material and records ids, amounts and the summary
					// text, stopping at the first shortfall; only when all pass does the second
					// pass subtract, e.g. 5 wood minus 3 leaves 2.
					bool hasEnoughMat = true;
					List<string> materialsNeeded = decorManager.GetMaterialNeeded(decorSelectionIndex, decorOptionsSelectionIndex);
					string gotsomethingTxt = string.Empty;
					List<int> matIndex = new List<int>();
					List<int> amountToRemove = new List<int>();

					for (int i = 0; i < materialsNeeded.Count; i++)
					{
						String[] matData = materialsNeeded[i].Split(':');
						ItemCollectionRow findIndex = Google2u.ItemCollection.Instance.Rows.Find(x => x._Name.Equals(matData[0]));

						int playerCountIndex = SaveManager.playerData.itemCollection[findIndex._Id];
						int amountNeed = Int32.Parse(matData[1]);

						if (playerCountIndex < amountNeed)
						{
							hasEnoughMat = false;
							break;
						}
						else
						{
							matIndex.Add(findIndex._Id);
							amountToRemove.Add(amountNeed);
							gotsomethingTxt += "-" + Utilities.GetIcon(Utilities.TitleCaseToSnakeCase(matData[0])) + matData[1];

							if (i < materialsNeeded.Count - 1)
							{
								gotsomethingTxt += "\n";
							}
						}
					}

					if (hasEnoughMat)
					{
						for (int i = 0; i < matIndex.Count; i++)
						{
							//if still enough after checking requirements, reduce
							SaveManager.playerData.itemCollection[matIndex[i]] -= amountToRemove[i];
						}

						Singleton<Core>.Instance.tooltipManager.ShowGotSomethingText(gotsomethingTxt);
						SoundManager.PlaySFX(SoundManager.LoadFromGroup("decor_purchase"));
						Singleton<Core>.Instance.decorManager.UnlockDecor(SaveManager.playerData.currentRoom, decorSelectionIndex, decorOptionsSelectionIndex);
						Singleton<Core>.Instance.decorManager.Build(SaveManager.playerData.currentRoom, decorSelectionIndex, decorOptionsSelectionIndex);
						RefreshInfoPanel();
						decorSceneController.checkCanBuyDecor();
						UpdateDecorateButtonSprites();
						// The premium window gets the row the info panel last showed.
						if (decorData != null)
						{
							Singleton<Core>.Instance.windowManager.ShowWindow("Decor/WPremiumDecor", new Windows.Decor.WPremiumDecorData() { decorData = decorData });
						}
					}
				}
				else if (buyButtonLocalizedText.PhraseName == "build")
				{
					// Build spends blueprints from the first blueprint index only when the owned
					// count reaches the price, then unlocks, builds, grants prestige and redraws.
					Google2u.DecorDataRow selectedDecor = Google2u.DecorData.Instance.Rows.Find(data => data._CategoryIdx == decorSelectionIndex && data._OptionsIdx == decorOptionsSelectionIndex && data._RoomIdx == SaveManager.playerData.currentRoom);

					if (selectedDecor._Price <= SaveManager.playerData.blueprintOwned[selectedDecor._BluePrintIdx[0]])
					{
						WrapperClass.LogEvent("Build Blueprint Decor", new Dictionary<string, object>
						{
							{ "Room", selectedDecor._Room }
						});

						Singleton<Core>.Instance.dialogueManager.DialogueEvent.Invoke("decor_built");
						Singleton<Core>.Instance.tooltipManager.ShowGotSomethingText("-" + Utilities.GetIcon(selectedDecor._Blueprint[0].ToLower().Replace(' ', '_')) + selectedDecor._Price);

						// The price is cast to int before it is subtracted from the saved
						// blueprint count.
						SaveManager.playerData.blueprintOwned[selectedDecor._BluePrintIdx[0]] -= (int)selectedDecor._Price;
						Singleton<Core>.Instance.expManager.Add(selectedDecor._Prestige, true, default(Vector2));

						SoundManager.PlaySFX(SoundManager.LoadFromGroup("decor_purchase"));
						Singleton<Core>.Instance.decorManager.UnlockDecor(SaveManager.playerData.currentRoom, decorSelectionIndex, decorOptionsSelectionIndex);
						Singleton<Core>.Instance.decorManager.Build(SaveManager.playerData.currentRoom, decorSelectionIndex, decorOptionsSelectionIndex);
						RefreshInfoPanel();
						decorSceneController.checkCanBuyDecor();
						UpdateDecorateButtonSprites();
					}
				}
				else if (buyButtonLocalizedText.PhraseName == "use")
				{
					// Redrawing afterwards turns the button into "in_use".
					decorManager.Use(decorSelectionIndex, decorOptionsSelectionIndex);
					RefreshInfoPanel();
					UpdateDecorateButtonSprites();
				}
				break;
		}
	}

	public void CloseOptionsPanel()
	{
		//Revert back decoration.
		int variantInUse = decorManager.GetVariantInUse(decorSelectionIndex);
		bool isOwned = decorManager.IsOwned(decorSelectionIndex, variantInUse);
		if (variantInUse == 0 && !isOwned)
		{
			decorItemsController.HideDecor(decorSelectionIndex);
		}
		decorItemsController.ChangeDecor(decorSelectionIndex, variantInUse);
		if (variantInUse == 0 && !isOwned)
		{
			decorItemsController.HideDecor(decorSelectionIndex);
		}

		decorateOptionsPanel.SetActive(false);
		if (currentSelectedCategoryGO != null)
		{
			currentSelectedCategoryGO.SetActive(false);
		}
		UpdateDecorateButtonSprites();

		isChoosingOption = false;

		// Releases assets left unreferenced, such as option sprites of the closed panel.
		Resources.UnloadUnusedAssets();
	}

	public Vector2 GetDecorOptionsPanelPosition(int idx)
	{
		// Has the side effect of resetting panel scales and positions for the category before the
		// bubble position is read.
		ResetInfoPanelPosition(idx);

		// A null or empty bubble_pos places the panel at the origin.
		if (string.IsNullOrEmpty(decorSceneController.decorItemPos[idx].bubble_pos))
			return Vector2.zero;
		return Utilities.ToVector2(decorSceneController.decorItemPos[idx].bubble_pos);
	}

	public bool GetDecorOptionsPanelFlip(int idx)
	{
		return decorSceneController.decorItemPos[idx].bubble_flip;
	}

	public void ResetInfoPanelPosition(int idx)
	{
		decoratePanel.localScale = Vector3.one;
		infoPanelBg.localScale = Vector3.one;

		// The options panel and the info panel swap sides: flipped puts options left and info
		// right, otherwise the reverse.
		if (GetDecorOptionsPanelFlip(idx))
		{
			decoratePanel.localPosition = new Vector3(-45.7f, 0, 0);
			infoPanel.localPosition = new Vector3(55.9f, 0, 0);
		}
		else
		{
			decoratePanel.localPosition = new Vector3(50, 0, 0);
			infoPanel.localPosition = new Vector3(-46.2f, 0, 0);
		}
	}

	public void ResetLockedInfo()
	{
		lockedDecorInfo.SetActive(false);
	}

	/// <summary>
	/// For each category, the Icon is hidden first, then options that are unlocked and not owned
	/// are scanned for one the player can pay for by money, materials or blueprints. The first hit
	/// shows the "dot_new" icon and ends that category's scan. Event items never count. It returns
	/// true if any category had a hit; because it hides the Icon, it clears any padlock that
	/// UpdateDecorateButtonSprites set, so whichever runs last decides what the badge shows.
	/// </summary>
	public bool canAffordDecor()
	{
		bool showDot = false;
		bool canAfford = false;

		// Handle Decor Categories
		for (int i = 0; i < DecorManager.DECOR_NAMES[SaveManager.playerData.currentRoom].Count; i++)
		{
			showDot = false;
			GameObject decorateBtnImgGO = decorateBtnGOImages[i].transform.Find("Icon").gameObject;
			decorateBtnImgGO.SetActive(false);

			// Handle Options
			for (int j = 0; j < decorManager.DECOR_OPTIONS_COUNT[SaveManager.playerData.currentRoom][i].Count; j++)
			{
				int index = decorManager.DECOR_OPTIONS_COUNT[SaveManager.playerData.currentRoom][i][j];
				Google2u.DecorDataRow hidden = Google2u.DecorData.Instance.Rows.FirstOrDefault(data => data._CategoryIdx == i && data._OptionsIdx == index && data._RoomIdx == SaveManager.playerData.currentRoom);

				if (decorManager.IsUnlocked(SaveManager.playerData.currentRoom, i, index) && !Singleton<Core>.Instance.decorManager.IsOwned(i, index))
				{
					// Check money
					if (hidden._Currency == "money" && Singleton<Core>.Instance.coinsManager.HasAmount(hidden._Price))
					{
						canAfford = true;
						showDot = true;
						break;
					}
					// Check crafts
					else if (hidden._Currency == "craft" && Singleton<Core>.Instance.decorManager.HasEnoughMaterialsFor(i, index))
					{
						canAfford = true;
						showDot = true;
						break;
					}
					// Check Blueprints
					else if (hidden._Currency == "blueprint" && SaveManager.playerData.blueprintOwned[hidden._BluePrintIdx[0]] >= hidden._Price)
					{
						canAfford = true;
						showDot = true;
						break;
					}
				}
			}
			//UI Representation
			if (showDot)
			{
				canAfford = showDot;
				decorateBtnImgGO.GetComponent<Image>().sprite = Singleton<Core>.Instance.windowAtlas["dot_new"];
				decorateBtnImgGO.SetActive(true);
			}
		}

		return canAfford;
	}

}
