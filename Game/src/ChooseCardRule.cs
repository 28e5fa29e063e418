/*
 * Applies one selection rule to a list of hand-card views in either of two modes. With
 * tryUseCardGuid at its default of -1, every card the rule visits gets SetChoose with whether it
 * matches, and the method returns false. With a guid given, no card's mark changes, and the method
 * returns true on the first matching card whose guid differs from it, else false. ResetChoose
 * clears the marks again.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public static class ChooseCardRule
{
	/// <summary>
	/// Matches on the configured card type. Example: tryUseCardGuid 7 over a matching card with
	/// guid 7 and a non-matching card with guid 9 returns false, since the guid-7 card is skipped.
	/// </summary>
	public static bool ChooseByType(List<ViewHandCard> viewCardsList, GameConst.CardType type, int tryUseCardGuid = -1)
	{
		foreach (var card in viewCardsList)
		{
			var config = CardConfig.GetItem(card.card.CardId);
			bool isSelect = config.type == (int)type;
			if (tryUseCardGuid != -1 && tryUseCardGuid != card.card.Guid)
			{
				if (isSelect)
				{
					return true;
				}
			}
			else if (tryUseCardGuid == -1)
			{
				card.SetChoose(isSelect);
			}
		}
		return false;
	}

	public static bool ChooseExceptId(List<ViewHandCard> viewCardsList, int exceptId, int tryUseCardGuid = -1)
	{
		foreach (var card in viewCardsList)
		{
			bool isSelect = card.card.CardId != exceptId;
			if (tryUseCardGuid != -1 && tryUseCardGuid != card.card.Guid)
			{
				if (isSelect)
				{
					return true;
				}
			}
			else if (tryUseCardGuid == -1)
			{
				card.SetChoose(isSelect);
			}
		}
		return false;
	}

	public static bool ChooseMp(List<ViewHandCard> viewCardsList, int mp, int tryUseCardGuid = -1)
	{
		foreach (var card in viewCardsList)
		{
			bool isSelect = card.cost == mp;
			if (tryUseCardGuid != -1 && tryUseCardGuid != card.card.Guid)
			{
				if (isSelect)
				{
					return true;
				}
			}
			else if (tryUseCardGuid == -1)
			{
				card.SetChoose(isSelect);
			}
		}
		return false;
	}

	/// <summary>
	/// Only cards of the given type are visited, and cards of other types keep whatever mark they
	/// had. A visited card matches when its id is in ids.
	/// </summary>
	public static bool ChooseContainsId(List<ViewHandCard> viewCardsList, int[] ids, GameConst.CardType type, int tryUseCardGuid = -1)
	{
		foreach (var card in viewCardsList)
		{
			var config = CardConfig.GetItem(card.card.CardId);
			if (config.type == (int)type)
			{
				bool isSelect = false;
				foreach (var id in ids)
				{
					if (card.card.CardId == id)
					{
						isSelect = true;
						break;
					}
				}
				if (tryUseCardGuid != -1 && tryUseCardGuid != card.card.Guid)
				{
					if (isSelect)
					{
						return true;
					}
				}
				else if (tryUseCardGuid == -1)
				{
					card.SetChoose(isSelect);
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Matches on the configured race. Reaching the end returns has, which stays false.
	/// </summary>
	public static bool ChooseByRace(List<ViewHandCard> viewCardsList, GameConst.CardRace race, int tryUseCardGuid = -1)
	{
		bool has = false;
		foreach (var card in viewCardsList)
		{
			var config = CardConfig.GetItem(card.card.CardId);
			bool isSelect = config.race == (int)race;
			if (tryUseCardGuid != -1 && tryUseCardGuid != card.card.Guid)
			{
				if (isSelect)
				{
					return true;
				}
			}
			else if (tryUseCardGuid == -1)
			{
				card.SetChoose(isSelect);
			}
		}
		return has;

	}

	/// <summary>
	/// Marks every card chosen only in the default mode. In both modes the result is just whether
	/// the list holds more than one card.
	/// </summary>
	public static bool ChooseAll(List<ViewHandCard> viewCardsList, int tryUseCardGuid = -1)
	{
		foreach (var card in viewCardsList)
		{
			if (tryUseCardGuid == -1)
			{
				card.SetChoose(true);
			}
		}
		return viewCardsList.Count > 1;
	}
	/// <summary>
	/// Matches cards of the given type whose card is flagged IsTemp.
	/// </summary>
	public static bool ChooseTempByType(List<ViewHandCard> viewCardsList, GameConst.CardType type, int tryUseCardGuid = -1)
	{
		foreach (var card in viewCardsList)
		{
			var config = CardConfig.GetItem(card.card.CardId);
			bool isSelect = config.type == (int)type && card.card.IsTemp;
			if (tryUseCardGuid != -1 && tryUseCardGuid != card.card.Guid)
			{
				if (isSelect)
				{
					return true;
				}
			}
			else if (tryUseCardGuid == -1)
			{
				card.SetChoose(isSelect);
			}
		}
		return false;
	}

	public static void ResetChoose(List<ViewHandCard> viewCardsList)
	{
		foreach (var card in viewCardsList)
		{
			card.ResetChoose();
		}
	}
}
