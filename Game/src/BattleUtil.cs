/*
 * Battle helpers that read config tables: parsing a number from a parameter string, testing a
 * token id against a configured set, and reading a card's per-hero column.
 */
using UnityEngine;
using System;

public static class BattleUtil
{
    public static int GetActionDescParam(int action, string param)
    {
        // Takes the text before the first underscore, so "12_3" gives 12; a non-numeric prefix
        // throws FormatException.
        return int.Parse(param.Split('_')[0]);
    }

    public static bool IsMelodyToken(int tokenId)
    {
        foreach (var id in ValueConfig.GetItem(10039).value3)    // 节奏符id
        {
            if (id == tokenId)
            {
                return true;
            }
        }
        return false;
    }

    public static bool IsCardExclusive(int cardId, int heroId)
    {
        var cardItem = CardConfig.GetItem(cardId);
        // The property name is built from the hero id, so hero 103 reads class103; an id with no
        // such column returns false.
        var prop = cardItem.GetType().GetProperty("class" + heroId);
        if (prop == null)
        {
            return false;
        }
        if ((int)prop.GetGetMethod().Invoke(cardItem, null) == 1)
        {
            return true;
        }
        return false;
    }
}
