/*
 * Carries what a level-up window needs: the level reached, the prize names, the OK callback and
 * the bonus gem count.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using TMPro;

public struct WLevelUpData
{
    public int level;
    public List<string> prizes;
    public Action okAction;
    public int bonusGem;

    public WLevelUpData(int level, List<string> prizes, Action okAction, int bonusGem)
    {
        this.level = level;
        this.prizes = prizes;
        this.okAction = okAction;
        this.bonusGem = bonusGem;
    }
}
