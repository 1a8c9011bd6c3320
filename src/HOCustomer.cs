/*
 * Drives one customer slot in the hidden-object scene, from arrival through patience loss to
 * payout. SetUpCustomer takes the next requested item(s) off hoSystem.listedItems, draws a
 * character from the scene's customersAvailable pool, and sets hearts, timer and reward. It also
 * builds the wanted picture or text for the current search mode. TweenIn then slides the slot in
 * and marks it active, and Update drains the patience timer, with each lost heart cutting the
 * reward. TweenOut slides it out, returns the character to the pool, updates scene counters, and
 * then either waits for a coin tap, refills all slots in MultiExpress, or sets up the next
 * customer. The static counters are shared by every customer on the scene.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using System.Collections.Generic;
using DG.Tweening;
using System;
using System.Linq;
using Google2u;

public class HOCustomer : MonoBehaviour {
    [SerializeField] public TextMeshProUGUI itemWantedText;
    [SerializeField] public Image itemWantedImage;
    private HOSystem hoSystem;
    private HiddenObjectSceneController hoSceneController;
    public List<string> itemsWanted;
    public bool active;
    /// <summary>
    /// custIdx is this slot's index, which is registered in each wanted item's custIndex; avaIdx is
    /// the CharacterData row ID used for every patience lookup.
    /// </summary>
    public int custIdx, avaIdx;
    public int totalItemsWanted;
    public bool tweeningCoin;
    public float money;
    public float patienceTimer;
    /// <summary>
    /// patience is the shown heart count, from 0 to 6. actualPatience falls only when the timer
    /// expires, so UpdateHeartAndMoney can replay exactly the timer losses.
    /// </summary>
    public int patience;
    public bool isVipCustomer;
    public int vipCustomerItemsLeft;
    public float relaxModeMoney;
    public int actualPatience;
    public float bonusPatienceTimer;
    /// <summary>
    /// Starts at 1 per setup and rises by 0.2 for each copy of a multi-copy item; for example, 3
    /// copies give 1.6.
    /// </summary>
    public float patienceTimeScale;
    private bool alreadySetUp;
    /// <summary>
    /// Statics are shared by all customers. Awake resets four of them, but chainBonus and
    /// vipAvailable carry over.
    /// </summary>
    public static int compassActive = 0;
    public static int totalActiveCustomers = 0;
    public static int totalCoinsNotCollected = 0;
    public static int chainBonus = 0;
    public static bool vipAvailable = false;
    public static float totalSatisfaction = 0;

    void Awake() {
        // Every customer's Awake resets these counters, so they start from zero when the scene
        // loads.
        compassActive = 0;
        totalActiveCustomers = 0;
        totalCoinsNotCollected = 0;
        totalSatisfaction = 0;
        alreadySetUp = false;
        itemsWanted = new List<string>();
        hoSystem = GameObject.FindGameObjectWithTag("HOSystem").GetComponent<HOSystem>();
        hoSceneController = hoSystem.hoSceneController;
    }
    void Start() {
        
    }

    public void SetUpCustomer(bool autoTweenIn = true, CharacterID setCertainCustomer = CharacterID.None) {
        // No new customer once time is up or the quota is spent. The level ends one second later,
        // but only when no customer is still on screen and no coin is left uncollected.
        if (hoSceneController.timerManager.timesUp || hoSceneController.customersLeft <= 0) {
            if (totalActiveCustomers <= 0 && totalCoinsNotCollected <= 0) {
                DOVirtual.DelayedCall(1, hoSceneController.LevelEnded);
            }
            return;
        }
        // With nothing to request the slot stays not set up, so a later TweenIn returns without
        // showing it.
        if (hoSystem.listedItems.Count <= 0) {
            return;
        }

        isVipCustomer = false;
        patienceTimeScale = 1;

        if (vipAvailable) {
            // A VIP needs vipAvailable and a front item with at most one copy, and then passes a 5
            // in 100 roll (integer Range excludes 100). It wants 3 to 5 items, since the integer
            // upper bound is exclusive.
            if (hoSystem.hoItems[hoSystem.listedItems[0]].items.Count <= 1 && UnityEngine.Random.Range(0, 100) < 5) {
                isVipCustomer = true;
                vipAvailable = false;
                vipCustomerItemsLeft = UnityEngine.Random.Range(3, 5 + 1);
            }
        }

        int idx;
        if (setCertainCustomer == CharacterID.None) {
            idx = UnityEngine.Random.Range(0, hoSceneController.customersAvailable.Count - 1);
        } else {
            // Precondition: the requested character must still be in customersAvailable, otherwise
            // IndexOf gives -1 and the indexing below throws.
            idx = hoSceneController.customersAvailable.IndexOf(setCertainCustomer);
        }
        avaIdx = (int)hoSceneController.customersAvailable[idx];
        if (isVipCustomer) {
            // A VIP takes an ID from 20 to 24. The drawn pool entry is still removed below, and
            // TweenOut does not return a VIP's avaIdx to the pool.
            avaIdx = UnityEngine.Random.Range(20, 24 + 1);
        }
        hoSceneController.customersAvailable.RemoveAt(idx);

        patience = actualPatience = 6;
        bonusPatienceTimer = 0;
        // patienceTimer holds the seconds one heart lasts, taken from the CharacterData row whose
        // _ID equals avaIdx. When no row matches, FirstOrDefault yields null and this line throws.
        patienceTimer = CharacterData.Instance.Rows.FirstOrDefault(data => data._ID == avaIdx)._Patience;
        patienceTimer += bonusPatienceTimer;

        money = HOUtilities.GetMoneyModifier();
        if (isVipCustomer) {
            money = money * vipCustomerItemsLeft;
            money = money * 1.5f;
        }
        relaxModeMoney = money;
        if (HOSystem.rewardChest) {
            money = relaxModeMoney = 0;
        }
        
        // Always the front of listedItems, which the check above has shown is non-empty.
        itemsWanted.Add(hoSystem.listedItems[0]);

        // FitImageToCust multiplies scale and may rotate, so the previous customer's transform
        // must be reset first.
        itemWantedImage.transform.rotation = Quaternion.identity;
        itemWantedImage.transform.localScale = Vector3.one;

        if (hoSystem.hoItems[itemsWanted[0]].items.Count > 1) {
            money = money * hoSystem.hoItems[itemsWanted[0]].items.Count;
            money = money * 1.4f;
            patienceTimeScale += hoSystem.hoItems[itemsWanted[0]].items.Count * 0.2f;
        }
        // Snapshot of the final reward; UpdateHeartAndMoney restarts from this value.
        relaxModeMoney = money;

        // Only the first copy's sprite is shown, even when several copies are wanted.
        itemWantedImage.sprite = hoSystem.hoItems[itemsWanted[0]].items[0].sprite;
        hoSystem.listedItems.RemoveAt(0);

        // This mode drains the whole list into this one customer. totalItemsWanted keeps the
        // starting count for the found/total text.
        if (HOSystem.allItemsTo1Customer) {
            while (hoSystem.listedItems.Count > 0) {
                itemsWanted.Add(hoSystem.listedItems[0]);
                hoSystem.listedItems.RemoveAt(0);
            }
            totalItemsWanted = this.itemsWanted.Count;
        }
        else {
            totalItemsWanted = 1;
        }

        for (int i = 0; i < itemsWanted.Count; i++) {
            // Registers this slot on every wanted item, so a find can be routed back to this
            // customer.
            hoSystem.hoItems[itemsWanted[i]].custIndex.Add(custIdx);
        }

        FitImageToCust(itemWantedImage);

        itemWantedText.gameObject.SetActive(false);
        itemWantedImage.gameObject.SetActive(true);

        // The modes are exclusive. The text branch is used only when no image mode matched and
        // useText is set.
        if (HOGameplayManager.HOSearchMode == HOSearchMode.Silhouette) {
            itemWantedImage.color = Color.black;
        }
        else if (HOGameplayManager.HOSearchMode == HOSearchMode.Tint) {
            // A random grey between black and white.
            itemWantedImage.color = Color.Lerp(Color.black, Color.white, UnityEngine.Random.value);
        }
        else if (HOGameplayManager.HOSearchMode == HOSearchMode.NegativeFilm) {
            itemWantedImage.gameObject.AddComponent<_2dxFX_Negative>();
        }
        else if (HOGameplayManager.HOSearchMode == HOSearchMode.HalfBaked) {
            UpdateHalfBakedPicture();
        }
        else if (HOSystem.useText) {
            itemWantedText.gameObject.SetActive(true);
            itemWantedImage.gameObject.SetActive(false);
            UpdateWantedText();
        }

        alreadySetUp = true;

        if (autoTweenIn) {
            TweenIn();
        }
    }

    public void ChangeSkeleton(int avaIdx) {
        
    }

    public void TweenIn(float delay = 0) {
        // Blocks a second entry and the display of an unset slot. totalActiveCustomers counts
        // slots from here until the end of TweenOut's slide.
        if (active || !alreadySetUp) {
            return;
        }
        active = true;
        totalActiveCustomers++;

        // After the 0.8 s slide the timer restarts. In MultiExpress it resets and unpauses only
        // once the slot at index 4 of customers is active.
        transform.DOMoveY(2.15f, 0.8f).SetDelay(delay).OnComplete(() => {
            if (HOGameplayManager.HOGameMode != HOGameMode.MultiExpress) {
                hoSceneController.timerManager.paused = false;
            }
            if (HOGameplayManager.HOGameMode == HOGameMode.Express) {
                hoSceneController.timerManager.ResetTimer(1);
            }
            else if (HOGameplayManager.HOGameMode == HOGameMode.MultiExpress) {
                if (hoSceneController.customers[4].active) {
                    hoSceneController.timerManager.ResetTimer(1);
                    hoSceneController.timerManager.paused = false;
                }
            }

            Singleton<Core>.Instance.dialogueManager.DialogueEvent.Invoke("customer_in");
        });
    }

    public void TweenOut(HOObject itemToRemove = null, bool missed = false) {
        // && binds tighter than ||, so Express always pauses, while MultiExpress pauses only when
        // this is the last customer. The count still includes this one, because the decrement
        // comes after the slide.
        if (HOGameplayManager.HOGameMode == HOGameMode.Express || HOGameplayManager.HOGameMode == HOGameMode.MultiExpress && totalActiveCustomers == 1) {
            hoSceneController.timerManager.paused = true;
        }

        // Cleared at once so Update stops draining patience during the exit slide and TweenIn
        // cannot run again until the slot is set up anew.
        active = false;
        alreadySetUp = false;

        if (!missed) {
            PlayDoneAnim();
        } else {
            PlayDoneAnim(true);
        }

        if (HOSystem.allItemsTo1Customer && HOSystem.useText) {
            UpdateWantedText();
        }

        transform.DOMoveY(3, 0.75f).SetDelay(0.5f).OnComplete(() => {
            Singleton<Core>.Instance.dialogueManager.DialogueEvent.Invoke("customer_out");

            // Counted as served only when every wanted item was removed and the customer was not
            // missed.
            if (itemsWanted.Count == 0 && !missed) {
                hoSceneController.customersServed++;
            }
            hoSceneController.customersLeft--;
            hoSceneController.UpdateCustomersLeftText();
            totalActiveCustomers--;

            if (!isVipCustomer) {
                hoSceneController.customersAvailable.Add((CharacterID)avaIdx);
            }

            if (!missed && HOGameplayManager.storyMode) {
                if (patience >= 4) {
                    hoSceneController.pleasingService2Heart++;
                }
                if (patience >= 6) {
                    hoSceneController.pleasingService3Heart++;
                }

                // Each heart beyond the first is worth about 16.67, plus the fraction left of the
                // current heart's timer. For example, 6 hearts with the timer at half the row's
                // Patience gives 5*16.67+0.5*16.67 ≈ 91.7, and a full timer at 6 hearts gives
                // about 100.
                float bonus = 0;
                if (patience > 0) {
                    bonus += ((patience - 1f) * 16.666666f);
                    bonus += (patienceTimer / CharacterData.Instance.Rows.FirstOrDefault(data => data._ID == avaIdx)._Patience * 16.666666f);
                } else {
                    bonus = 0;
                }
                totalSatisfaction += bonus;
            }

            // There are three follow-ups. With coins shown, the slot waits for its coin, counted
            // in totalCoinsNotCollected, and no new customer starts here. In MultiExpress, all
            // slots refill once the last one has left. Otherwise the next customer is set up and
            // tweened in at once.
            if (HOSystem.showCoins) {
                totalCoinsNotCollected += 1;
                tweeningCoin = true;
            }
            else if (HOGameplayManager.HOGameMode == HOGameMode.MultiExpress) {
                if (totalActiveCustomers == 0) {
                    hoSceneController.TweenInAllCustomers();
                }
            }
            else {
                SetUpCustomer(true, CharacterID.None);
            }

            // The found object is destroyed only after the slide, and kept in debug mode.
            if (itemToRemove != null && !HOSystem.debugMode) {
                Destroy(itemToRemove.gameObject);
            }
        });
    }

    /// <summary>
    /// Restores the reward snapshot, then calls DecHeart once for each heart above actualPatience,
    /// so the timer losses apply their money cuts again. For example, patience 6 with
    /// actualPatience 4 gives two calls and ends at 4 hearts.
    /// </summary>
    public void UpdateHeartAndMoney() {
        money = relaxModeMoney;
        for (int i = patience; i > actualPatience; i--) {
            DecHeart();
        }
    }

    public void SetHeartVisible(bool visible) {
    }

    /// <summary>
    /// Cuts apply on reaching 2 hearts (30%) and 0 hearts (57%), each rounded. For example, 100
    /// falls to 70, then to 70-round(39.9)=30.
    /// </summary>
    public void DecHeart() {
        if (patience <= 0) {
            return;
        }
        patience--;
        if (patience == 2) {
            money -=  Mathf.Round(money * 0.3f);
        }
        else if (patience == 0) {
            money -= Mathf.Round(money * 0.57f);
        }
        if (patience == 2) {
            TweenHeart(1f);
        } else if (patience == 1) {
            TweenHeart(0.5f);
        }
    }

    /// <summary>
    /// Capped at 6 hearts. Each heart adds 1 money, and climbing from 0 to 1 heart adds 2 more
    /// (Floor of a whole number leaves it unchanged).
    /// </summary>
    public void IncHeart() {
        if (patience >= 6) {
            return;
        }
        patience++;
        money += Mathf.Floor(1);
        if (patience == 1) {
            money += Mathf.Floor(2);
        }
    }

    public void Update() {
        if (!active || hoSceneController.timerManager.paused) {
            return;
        }

        // Time counts only while the slot is active and the timer is unpaused. On expiry one heart
        // is lost and the timer refills to the row's full Patience plus the bonus, so any
        // overshoot is dropped.
        patienceTimer -= Time.deltaTime;
        if (patienceTimer <= 0) {
            if (actualPatience > 0) {
                actualPatience--;
            }
            DecHeart();

            patienceTimer = CharacterData.Instance.Rows.FirstOrDefault(data => data._ID == avaIdx)._Patience + bonusPatienceTimer;
        }
    }

    /// <summary>
    /// Adds a share of the row's Patience, then gains a heart. For example, with Patience 10, a
    /// timer of 4 and 50% gives 9; a timer of 8 would reach 13 and is set back to 10 (with no
    /// bonus).
    /// </summary>
    public void IncreasePatience(int percent) {
        float maxPatienceTimer = CharacterData.Instance.Rows.FirstOrDefault(data => data._ID == avaIdx)._Patience;
        var timer = percent / 100f * maxPatienceTimer;
        patienceTimer += timer;
        if (patienceTimer + bonusPatienceTimer > maxPatienceTimer) {
            patienceTimer = maxPatienceTimer + bonusPatienceTimer;
        }
        IncHeart();
    }

    public void TweenHeart(float delay) {
    }

    /// <summary>
    /// Sets native size, then turns tall images (height over 55 and over 1.5× the width) by -90°
    /// and swaps the tracked size. It then fits the height to 55 and the width to 120, and enlarges
    /// images under 35 in both sides by 1.3. For example, 200×80 scales by 0.6875 to 137.5×55, then
    /// by about 0.873, ending at 120×48.
    /// </summary>
    public static void FitImageToCust(Image image) {
        image.SetNativeSize();
        Vector2 size = image.rectTransform.sizeDelta;
        if (size.y > 55 && size.y > size.x * 1.5f) {
            image.transform.rotation = Quaternion.Euler(0, 0, -90);
            size = new Vector2(size.y, size.x);
        }
        if (size.y > 55) {
            image.transform.localScale = new Vector3(55 / size.y, 55 / size.y, 1);
            size *= 55 / size.y;
        }
        if (size.x > 120) {
            image.transform.localScale *= 120 / size.x;
            size *= 120 / size.x;
        }
        if (size.x < 35f && size.y < 35f) {
            image.transform.localScale *= 1.3f;
        }
    }

    public void HideCompassArrow() {
        
    }

    public void PlayDoneAnim(bool sad = false) {
    }

    /// <summary>
    /// A tap is ignored while tweeningCoin is true; otherwise it lowers the uncollected count and
    /// pays out.
    /// </summary>
    public void OnCoinTouch() {
        if (tweeningCoin) {
            return;
        }
        totalCoinsNotCollected--;
        ShowCoinsGot();
    }

    /// <summary>
    /// The shared chainBonus grows with each payout, and payout n adds (n-1)×15% of the reward. For
    /// example, a reward of 100 paid out third adds 30, for 130. With a reward chest, nothing is
    /// paid and the chain does not advance.
    /// </summary>
    public void ShowCoinsGot() {
        if (HOSystem.rewardChest) {
            return;
        }

        var moneyAmount = money;

        var msg = "+" + Utilities.AddCommas(moneyAmount) + Utilities.GetIcon("money");

        chainBonus++;
        var chainMoney = (chainBonus - 1) * 0.15f * moneyAmount;
        if (chainBonus > 1) {
            msg += "\nCHAIN BONUS! \n+" + Utilities.AddCommas(chainMoney) + Utilities.GetIcon("money");
        }

        hoSceneController.coinsManager.Add(moneyAmount + chainMoney);
    }

    /// <summary>
    /// With several items the text shows found/total; for example, 5 wanted with 2 still listed
    /// gives "3/5". The last listed item counts as found once it has no copies left. A single item
    /// shows its name, plus " xN" when several copies are wanted.
    /// </summary>
    public void UpdateWantedText() {
        if (totalItemsWanted > 1) {
            int itemsLeft = this.itemsWanted.Count;
            if (itemsLeft == 1 && hoSystem.hoItems[this.itemsWanted[0]].items.Count <= 0) {
                itemsLeft = 0;
            }

            itemWantedText.text = (totalItemsWanted - itemsLeft) + "/" + totalItemsWanted;
        }
        else {
            if (this.itemsWanted.Count > 0 && hoSystem.hoItems[this.itemsWanted[0]].items.Count > 1) {
                itemWantedText.text = this.itemsWanted[0] + " x" + hoSystem.hoItems[this.itemsWanted[0]].items.Count;
            }
            else if (this.itemsWanted.Count > 0) {
                itemWantedText.text = this.itemsWanted[0];
            }
        }

        // The token is swapped for an apostrophe before any scrambling, so the apostrophe is
        // scrambled like a letter.
        itemWantedText.text = itemWantedText.text.Replace("_QUOTE_", "'");
        // Each lowercased, space-split word is scrambled. Words over 7 letters keep their ends and
        // rotate three random inner letters: sorted positions p0<p1<p2 receive the letters at p1,
        // p2 and p0. For example, "elephants" with positions 2, 4, 6 becomes "elhpnaets". Words of
        // 4 letters or fewer are fully shuffled. Other words take type 1 (keep the ends), type 2
        // (keep the first two) or type 3 (keep the last two).
        if (HOGameplayManager.HOSearchMode == HOSearchMode.Anagram) {
            string[] wantedArray = itemWantedText.text.ToLower().Split(' ');
            itemWantedText.text = string.Empty;

            for (int i = 0; i < wantedArray.Length; i++) {
                int type = UnityEngine.Random.Range(1, 4);

                string word = wantedArray[i];
                string newWord = string.Empty;

                if (word.Length > 7) {
                    newWord += word[0];

                    List<int> listOfIdx = new List<int>();
                    List<int> listOfSelectedIdx = new List<int>();

                    for (int j = 1; j < word.Length - 1; j++) {
                        listOfIdx.Add(j);
                    }

                    for (int j = 0; j < 3; j++) {
                        int rand = UnityEngine.Random.Range(0, listOfIdx.Count);
                        listOfSelectedIdx.Add(listOfIdx[rand]);
                        listOfIdx.RemoveAt(rand);
                    }

                    int selectedCount = 0;
                    listOfSelectedIdx.Sort();

                    for (int j = 1; j < word.Length - 1; j++) {
                        int wordIdx = 0;
                        for (; wordIdx < listOfSelectedIdx.Count; wordIdx++) {
                            if (listOfSelectedIdx[wordIdx] == j) {
                                break;
                            }
                        }
                        if (wordIdx < listOfSelectedIdx.Count) {
                            selectedCount++;
                            selectedCount %= 3;
                            newWord += word[listOfSelectedIdx[selectedCount]];
                        }
                        else {
                            newWord += word[j];
                        }
                    }

                    newWord += word[word.Length - 1];
                }
                else if (word.Length <= 4 || type == 4) {
                    List<int> listOfIdx = new List<int>();
                    for (int j = 0; j < word.Length; j++) {
                        listOfIdx.Add(j);
                    }
                    while (listOfIdx.Count > 0) {
                        int rand = UnityEngine.Random.Range(0, listOfIdx.Count);
                        newWord += word[listOfIdx[rand]];
                        listOfIdx.RemoveAt(rand);
                    }
                }
                else if (type == 1) {
                    newWord += word[0];

                    List<int> listOfIdx = new List<int>();
                    for (int j = 1; j < word.Length - 1; j++) {
                        listOfIdx.Add(j);
                    }
                    while (listOfIdx.Count > 0) {
                        int rand = UnityEngine.Random.Range(0, listOfIdx.Count);
                        newWord += word[listOfIdx[rand]];
                        listOfIdx.RemoveAt(rand);
                    }
                    newWord += word[word.Length - 1];
                }
                else if (type == 2) {
                    newWord += word.Substring(0, 2);

                    List<int> listOfIdx = new List<int>();
                    for (int j = 2; j < word.Length; j++) {
                        listOfIdx.Add(j);
                    }
                    while (listOfIdx.Count > 0) {
                        int rand = UnityEngine.Random.Range(0, listOfIdx.Count);
                        newWord += word[listOfIdx[rand]];
                        listOfIdx.RemoveAt(rand);
                    }
                }
                else if (type == 3) {
                    List<int> listOfIdx = new List<int>();
                    for (int j = 0; j < word.Length - 2; j++) {
                        listOfIdx.Add(j);
                    }
                    while (listOfIdx.Count > 0) {
                        int rand = UnityEngine.Random.Range(0, listOfIdx.Count);
                        newWord += word[listOfIdx[rand]];
                        listOfIdx.RemoveAt(rand);
                    }
                    newWord += word.Substring(word.Length - 2, 2);
                }

                // When a scramble of more than one letter comes out unchanged, the same word is
                // redrawn.
                if (newWord.Length > 1 && newWord == word) {
                    i--;
                    continue;
                }

                itemWantedText.text += newWord;

                if (i < wantedArray.Length - 1) {
                    itemWantedText.text += " ";
                }
            }
        }
        else if (HOGameplayManager.HOSearchMode == HOSearchMode.Mystery) {
            // Hides letters by word length: none under 3, one for 3 to 7, two for 8 or more. Each
            // letter is hidden with chance hiddenCharMax/(length-1). Once the letters left equal
            // the hides left, all of them are hidden, so exactly hiddenCharMax underscores appear.
            // For example, "lamp" hides one letter, with the last letter hidden if no earlier one
            // was.
            string[] wantedArray = itemWantedText.text.ToLower().Split(' ');
            itemWantedText.text = string.Empty;

            for (int i = 0; i < wantedArray.Length; i++) {
                string word = wantedArray[i];

                int hiddenCharMax;

                if (word.Length < 3) {
                    hiddenCharMax = 0;
                }
                else if (word.Length < 8) {
                    hiddenCharMax = 1;
                }
                else {
                    hiddenCharMax = 2;
                }

                string newWord = string.Empty;
                
                for (int j = 0; j < word.Length; j++) {
                    if ((hiddenCharMax > 0 && UnityEngine.Random.Range(1, word.Length) <= hiddenCharMax) || word.Length - j == hiddenCharMax) {
                        newWord += "_";
                        hiddenCharMax--;
                    }
                    else {
                        newWord += word[j];
                    }
                }

                itemWantedText.text += newWord;

                if (i < wantedArray.Length - 1) {
                    itemWantedText.text += " ";
                }
            }
        }

        // Each refresh pops the text from 1.5× back to normal with a bounce over 0.5 s.
        itemWantedText.transform.localScale = Vector3.one * 1.5f;
        itemWantedText.transform.DOScale(Vector3.one, 0.5f).SetEase(Ease.OutBounce);
    }

    private Vector3 itemDefaultPos;
    private GameObject halfBakedMask;

    /// <summary>
    /// On the first call this creates a clear RectMask2D child at sibling index 3, records the
    /// image's starting local position, and reparents the image under the mask while keeping its
    /// world position. Later calls reuse the mask and move it back to that starting position.
    /// </summary>
    public void UpdateHalfBakedPicture() {
        Image maskImage;
        if (!halfBakedMask) {
            if (itemDefaultPos == Vector3.zero) {
                itemDefaultPos = itemWantedImage.transform.localPosition;
            }

            halfBakedMask = new GameObject("Half Baked Mask", typeof(RectMask2D));
            halfBakedMask.transform.SetParent(transform, false);
            halfBakedMask.transform.SetSiblingIndex(3);

            maskImage = halfBakedMask.AddComponent<Image>();
            maskImage.transform.localPosition = itemWantedImage.transform.localPosition;
            maskImage.color = Color.clear;

            itemWantedImage.transform.SetParent(halfBakedMask.transform, true);
        }
        else {
            maskImage = halfBakedMask.GetComponent<Image>();
            halfBakedMask.transform.localPosition = itemDefaultPos;
        }

        // This reads the quaternion z component, not an angle. It is 0 when the image is unrotated
        // and nonzero after FitImageToCust's -90° turn.
        var rotCount = Mathf.Approximately(itemWantedImage.transform.rotation.z, 0) ? 0 : 1;

        if (rotCount == 0) {
            // The mask is sized to the image's shown size, with the sides swapped when the image
            // is rotated.
            maskImage.rectTransform.sizeDelta = itemWantedImage.rectTransform.sizeDelta * itemWantedImage.transform.localScale.x;
        }
        else if (rotCount == 1) {
            maskImage.rectTransform.sizeDelta = new Vector2(itemWantedImage.rectTransform.sizeDelta.y, itemWantedImage.rectTransform.sizeDelta.x) * itemWantedImage.transform.localScale.x;
        }

        Vector2 itemHalfSize = maskImage.rectTransform.sizeDelta / 2;

        // The image moves half its size in one of four directions and the mask moves the opposite
        // way, so only half the picture stays visible.
        int partSelected = UnityEngine.Random.Range(0, 4);
        itemWantedImage.transform.localPosition = Vector3.zero;
        Vector2 transPos = Vector2.zero;

        if (partSelected == 0) {
            transPos.x += itemHalfSize.x;
        }
        if (partSelected == 1) {
            transPos.x -= itemHalfSize.x;
        }
        if (partSelected == 2) {
            transPos.y += itemHalfSize.y;
        }
        if (partSelected == 3) {
            transPos.y -= itemHalfSize.y;
        }
        
        transPos = transPos / 100;
        // Translate defaults to the object's own axes, so the rotated image gets the offset turned
        // to (-y, x).
        itemWantedImage.rectTransform.Translate(rotCount == 0 ? transPos : new Vector2(-transPos.y, transPos.x));
        halfBakedMask.transform.Translate(-1f * transPos);
    }

    /// <summary>
    /// Spawns a temporary smiley at (-50, 0) inside this slot, eases it up to y 25 over 1 s, then
    /// destroys it.
    /// </summary>
    public void TweenSmiley() {
        var smileyGO = new GameObject();
        var smiley = smileyGO.AddComponent<Image>();
        smiley.sprite = Singleton<Core>.Instance.iconsAtlas["smiley"];
        smiley.SetNativeSize();
        smiley.raycastTarget = false;
        smileyGO.transform.SetParent(this.transform, false);
        smiley.rectTransform.anchoredPosition = new Vector2(-50, 0);

        smiley.rectTransform.DOAnchorPosY(25f, 1.0f).SetEase(Ease.OutExpo).OnComplete(() => {
            Destroy(smileyGO);
        });
    }
}
