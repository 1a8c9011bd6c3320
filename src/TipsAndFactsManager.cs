/*
 * Picks one localized tip or fun-fact line for a screen location from the TipsAndFacts table.
 * While Utilities.canBoughtDecor() holds, every fourth call returns a fixed decor prompt instead.
 * Otherwise, rows for the location are filtered by the current room's requirements, falling back
 * to all of that location's rows if none pass. One row is chosen at random and prefixed with its
 * subject and category label.
 */
using Google2u;
using Lean.Localization;
using System.Linq;
using UnityEngine;

public class TipsAndFactsManager : MonoBehaviour
{
    public int buyDecorTipsFactCount;
    public string GetTips(TipsLocation location = TipsLocation.SummaryALL)
    {
        if(Utilities.canBoughtDecor())
        {
            ++buyDecorTipsFactCount;
            // The counter only advances while decor is affordable, so the prompt shows on the 4th,
            // 8th and later such calls; the modulo then resets it to 0.
            if(buyDecorTipsFactCount % 4 == 0)
            {
                buyDecorTipsFactCount %= 4;
                return LeanLocalization.GetTranslationText("afford_buy_decor");
            }
        }
        bool showIntegerAsTips = false;
        if (location == TipsLocation.SummaryALL || location == TipsLocation.SummaryM3)
        {
            // Values 0 to 6 of 0 to 9 give a 70% chance, and on a hit SummaryM3 draws from
            // SummaryALL rows instead.
            showIntegerAsTips = Random.Range(0, 10) < 7;
            if(showIntegerAsTips)
                location = TipsLocation.SummaryALL;
        }
        var list1 = TipsAndFacts.Instance.Rows.Where(data => data._Location == location.ToString()).ToList();
        var list2 = list1.Where(data => Utilities.CheckRequirements(SaveManager.playerData.currentRoom, data._Requirements)).ToList();
        if (list2.Count <= 0)
            list2 = list1.ToList();

        TipsAndFactsRow row = list2[Random.Range(0, list2.Count)];
        string tips = row._Text;
        if(row._Category == "Fun Fact")
        {
            tips = LeanLocalization.GetTranslationText("fun_facts") + ": " + tips;
        }
        else
        {
            tips = LeanLocalization.GetTranslationText("tips") + ": " + tips;
        }
        // The result reads subject, label, colon, text, for example "X Tips: Y".
        tips = row._Subject + " " + tips;
        return tips;
    }
}
