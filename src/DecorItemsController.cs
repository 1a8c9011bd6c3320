/*
 * Builds one child object with a SpriteRenderer for each decor item of a room, grouped by
 * category, and then dresses each category with a chosen variant or hides it.
 * LoadDecorItemsPosition must run first, because ChangeDecor, HideDecor and SetDecorPosition index
 * the two lists it fills. Layout comes from decorSceneController.decorItemPos: one entry per
 * category and one property set per variant. Variants arrive as a list or a comma-separated
 * string, one value per category. In room 0, categories 0 and 6 also switch opacity parameters on
 * the background material.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using TouchScript.Gestures;
using TouchScript.Hit;
using UnityEngine;

public class DecorItemsController : MonoBehaviour
{
    /*
     * 2d-list for decor item game objects
     * use for changing decor of the scene
     */
    public List<List<GameObject>> decorItemContainers;
    public DecorSceneController decorSceneController;
    private DecorManager decorManager;

    /// <summary>
    /// Runs in step with decorItemContainers: the same category and item index refer to the same
    /// object and its renderer.
    /// </summary>
    public List<List<SpriteRenderer>> spriteRenderers;

    [Serializable]
    public struct DecorItemProperty
    {
        /// <summary>
        /// Positions and scales are strings turned into vectors with ToVector2. They are indexed by
        /// the item's place within its category.
        /// </summary>
        public List<string> pos;
        public List<string> scale;
        public List<int> sorting_order;
        /// <summary>
        /// When a category has several items, true gives every item the bare category name; false
        /// adds "_1", "_2" and so on.
        /// </summary>
        public bool same_sprite;
    }

    public struct DecorItem
    {
        [JsonProperty(PropertyName = "name")]
        public string name;

        [JsonProperty(PropertyName = "property")]
        public List<DecorItemProperty> decorItemProperty;

        [JsonProperty(PropertyName = "bubble_pos")]
        public string bubble_pos;

        [JsonProperty(PropertyName = "bubble_flip")]
        public bool bubble_flip;
    }

    private void Start()
    {
        
    }

    /// <summary>
    /// Rebuilds both lists from scratch. The number of items in a category is the length of variant
    /// 0's pos list, and names come from the roomIdx row of DecorManager.DECOR_NAMES.
    /// </summary>
    public void LoadDecorItemsPosition(int roomIdx)
    {
        spriteRenderers = new List<List<SpriteRenderer>>();
        decorItemContainers = new List<List<GameObject>>();

        for (var i = 0; i < decorSceneController.decorItemPos.Count; i++)
        {
            spriteRenderers.Add(new List<SpriteRenderer>());
            decorItemContainers.Add(new List<GameObject>());
            for (var j = 0; j < decorSceneController.decorItemPos[i].decorItemProperty[0].pos.Count; j++)
            {
                var newIdName = DecorManager.DECOR_NAMES[roomIdx][i];
                // For example, a category named "lamp" with three positions and same_sprite false
                // yields lamp_1, lamp_2 and lamp_3; a single position yields just "lamp".
                if (decorSceneController.decorItemPos[i].decorItemProperty[0].pos.Count > 1)
                {
                    if (!decorSceneController.decorItemPos[i].decorItemProperty[0].same_sprite)
                    {
                        newIdName = newIdName + "_" + (j + 1);
                    }
                }

                var newObj = new GameObject(newIdName, typeof(SpriteRenderer));
                // Parenting the objects under this one keeps the new decor objects grouped under
                // this controller.
                newObj.transform.SetParent(gameObject.transform);
                spriteRenderers[i].Add(newObj.GetComponent<SpriteRenderer>());
                decorItemContainers[i].Add(newObj);
            }
        }
    }

    /// <summary>
    /// A variant's list position is its category. For example, {2, -1, 0} shows category 0 as
    /// variant 2, hides category 1 and shows category 2 as variant 0. Any value below 0 hides.
    /// </summary>
    public void RenderDecorItemsWithData(List<int> variants)
    {
        // regenerate decor items who's above variant is not -1
        for (var i = 0; i < variants.Count; i++)
        {
            if (variants[i] > -1)
            {
                ChangeDecor(i, variants[i]);
            }
            else
            {
                HideDecor(i);
            }
        }
    }

    public void RenderDecorItemsWithData(string variants)
    {
        RenderDecorItemsWithData(ConvertVariantsFromString(variants));
    }

    private List<int> ConvertVariantsFromString(string variantsString)
    {
        var variantsList = new List<int>();
        // int.Parse throws on any entry that is not a number, including the empty entry left by a
        // trailing comma.
        var items = variantsString.Split(',');
        foreach (var item in items)
        {
            int variant = int.Parse(item);
            variantsList.Add(variant);
        }

        return variantsList;
    }

    private void OnEnable()
    {
    }

    private void OnDisable()
    {
    }

    public void ChangeDecor(int category, int variant)
    {
        for (var i = 0; i < spriteRenderers[category].Count; i++)
        {
            spriteRenderers[category][i].gameObject.SetActive(true);
            var spr = spriteRenderers[category][i];
            // The sprite key is the object name plus the variant, for example "lamp_1_2" for item
            // lamp_1 in variant 2.
            var sprName = spriteRenderers[category][i].name + "_" + variant;
            if (decorSceneController.decorSceneAtlas.ContainsKey(sprName))
            {
                spriteRenderers[category][i].sprite = decorSceneController.decorSceneAtlas[sprName];
            }
            else
            {
                // When the atlas lacks the key, the sprite is loaded from Resources under
                // DecorScene/LargeAsset_<currentRoom>/<category name>/. This path uses the saved
                // current room, not the roomIdx given to LoadDecorItemsPosition.
                spriteRenderers[category][i].sprite =
                    Resources.Load<Sprite>("DecorScene/" + "LargeAsset_" + SaveManager.playerData.currentRoom + "/" +
                                           DecorManager.DECOR_NAMES[SaveManager.playerData.currentRoom][category] +
                                           "/" + sprName);
            }

            SetDecorPosition(category, variant);
        }

        // In room 0, category 0 turns on the _Opacity1 layer of the background.
        if (SaveManager.playerData.currentRoom == 0)
        {
            if (category == 0)
            {
                decorSceneController.background.material.SetFloat("_Opacity1", 1.0f);
            }

            if (category == 6)
            {
                // Both layers are cleared first, so only one ends up visible: variants above 1
                // show _Opacity3 and the rest show _Opacity2.
                decorSceneController.background.material.SetFloat("_Opacity2", 0);
                decorSceneController.background.material.SetFloat("_Opacity3", 0);
                if (variant > 1)
                {
                    decorSceneController.background.material.SetFloat("_Opacity3", 1);
                }
                else
                {
                    decorSceneController.background.material.SetFloat("_Opacity2", 1);
                }
            }
        }
    }

    public void HideDecor(int category)
    {
        // Hiding only deactivates the objects. Their sprites and transforms stay, and ChangeDecor
        // reactivates them.
        for (var i = 0; i < decorItemContainers[category].Count; i++)
        {
            decorItemContainers[category][i].SetActive(false);
        }

        if (SaveManager.playerData.currentRoom == 0)
        {
            if (category == 0)
            {
                decorSceneController.background.material.SetFloat("_Opacity1", 0);
            }

            if (category == 6)
            {
                decorSceneController.background.material.SetFloat("_Opacity2", 0);
                decorSceneController.background.material.SetFloat("_Opacity3", 0);
            }
        }
    }

    public void OnDecorItemTouch(object sender, EventArgs e)
    {
        // The sender is expected to be a TapGesture. The hit collider's name is only logged, and
        // only in debug builds.
        var gesture = sender as TapGesture;
        TouchHit touchHit;
        gesture.GetTargetHitResult(out touchHit);
        var ItemName = touchHit.RaycastHit2D.collider.name;
        if (Debug.isDebugBuild)
            Debug.Log("Clicked decor item: " + ItemName);
    }
    
    /*
     * This function is used for setting position and scale of the current displaying decor of the room
     */
    public void SetDecorPosition(int category, int variant)
    {
        for (var j = 0; j < spriteRenderers[category].Count; j++)
        {
            var spriteTransform = spriteRenderers[category][j].transform;
            // variant must be a valid index into this category's property list. Each list is
            // checked for null and length, so an item without an entry keeps its previous sorting
            // order, position or scale.
            var property = decorSceneController.decorItemPos[category].decorItemProperty[variant];
            if (property.sorting_order != null && property.sorting_order.Count > j)
            {
                spriteRenderers[category][j].sortingOrder = property.sorting_order[j];
            }
            if (property.pos != null && property.pos.Count > j)
            {
                spriteTransform.position = property.pos[j].ToVector2();
            }

            if (property.scale != null && property.scale.Count > j)
            {
                spriteTransform.localScale = decorSceneController.decorItemPos[category].decorItemProperty[variant]
                    .scale[j].ToVector2();
            }
        }
    }
}
