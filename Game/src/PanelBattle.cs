/*
 * Drives the battle screen. On open it builds views for cards already on the battlefield,
 * initialises each player view, then starts a coroutine that takes queued battle events from
 * ModelBattle and dispatches them to the player views. The coroutine waits on the handlers that
 * return an animation. ModelBattle feeds the queue through OnBattleEvent, reports results to
 * FinishBattle and triggers a rebuild on reconnect. Player index 0 is the side the end-turn button
 * acts for, and FinishBattle routes to a result panel or game state by battle type, then empties
 * the queue.
 */
using System;
using System.Collections.Generic;
using Framework;
using Framework.UI;
using Google.Protobuf.Collections;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

// 战斗面板
public class PanelBattle : UIPanel
{
	/// <summary>
	/// Indexed by the player indices carried in events and by each card's OwnerIndex.
	/// </summary>
	public ViewBattlePlayerInfo[] players;
	public Button btnSetting;
	public Button btnEndTurn;
    
	public Transform cardList;
	public UIFrameAnim enemyTurnAnim;
	public UIFrameAnim selfTurnAnim;

	public Button btnWin;
	/// <summary>
	/// Its children are the views of cards on the battlefield, read by battleCards.
	/// </summary>
	public CustomHorizontalLayoutGroup battleCardList;

	/// <summary>
	/// Filled by OnBattleEvent, drained by HandleEvent and emptied by FinishBattle. While it holds
	/// events, the end-turn button does nothing.
	/// </summary>
	private Queue<BattleEvent> _evtsQueue = new Queue<BattleEvent>();
	public event Action<BattleResult> onBattleResult;

	/// <summary>
	/// Set once an end-turn request is sent, so repeated clicks do nothing until SwitchTurn or
	/// SetTurnBtnLock clears it.
	/// </summary>
	private bool _turnBtnLock = false;

	/// <summary>
	/// A new list is built on every read, in child order, so later changes to the battlefield are
	/// not reflected in a list already taken.
	/// </summary>
	public List<ViewHandCard> battleCards
	{
		get
		{
			List<ViewHandCard> battleCards = new List<ViewHandCard>();
			Transform cardTrans = battleCardList.transform;
			int battleCardCount = cardTrans.childCount;
			for (int i = 0; i < battleCardCount; ++i)
			{
				ViewHandCard viewBattleCard = cardTrans.GetChild(i).GetComponent<ViewHandCard>();
				battleCards.Add(viewBattleCard);
			}
			return battleCards;
		}
	}

	protected override void Awake()
	{
		base.Awake();
		btnSetting.onClick.AddListener(OnBtnSettingClick);
		btnEndTurn.onClick.AddListener(OnBtnEndTurnClick);
		btnWin.onClick.AddListener(OnBtnWinClick);
	}

	private void OnBtnSettingClick()
	{
		PanelManager.inst.OpenPanel<PanelGameSetting>(PanelGameSetting.SettingType.Battle);
	}

	private void OnBtnWinClick()
	{
		GameStateManager.inst.EnterState(GameState.Adventure);
	}

	private void OnBtnEndTurnClick()
	{
		// Ending the turn needs player 0 to be in turn, no request already pending and no queued
		// event still waiting to be played. IsInTurn is cleared locally before the server answers.
		if (players[0].playerInfo.IsInTurn && !_turnBtnLock && _evtsQueue.Count == 0)
		{
			players[0].playerInfo.IsInTurn = false;
			ModelBattle.inst.C2SBattleEndTurn();
			_turnBtnLock = true;
		}
	}

	public void LockGuideCard(int index, Action callback)
	{
		players[0].LockGuideCard(index, callback);
	}

	public void SetTurnBtnLock(bool isLock)
	{
		_turnBtnLock = isLock;
	}
	public override void OnOpen(params object[] param)
	{
		base.OnOpen(param);
		AudioManager.inst.Play("BattleStart");
		CreateBattle();

		// Dungeon, ladder and test battles have no adventure loaded, and so no area music.
		if (ModelAdventure.inst.adventureInfo == null)
		{
			return;
		}
		// The area config is looked up by the adventure's Id, and a missing entry keeps the
		// current music.
		AdvanAreaConfigItem areaConfigItem = AdvanAreaConfig.GetItem(ModelAdventure.inst.adventureInfo.Id);
		if (areaConfigItem == null)
		{
			return;
		}
		
		AudioManager.inst.PlayBGM(areaConfigItem.sound);
	}

	private void CreateBattle()
	{
		BattleInfo battleInfo = ModelBattle.inst.battleInfo;
		// Returning here also skips starting HandleEvent, so no queued event is played for this
		// opening.
		if (battleInfo == null || battleInfo.Players == null)
		{
			return;
		}

		foreach (var battleCard in battleInfo.BattleCards)
		{
			ViewBattlePlayerInfo player = players[battleCard.OwnerIndex];
			// Each battlefield card view comes from its owner's card pool, parented under
			// battleCardList, and is initialised with that owner's drag area and hand list.
			ViewHandCard card = player.cardPool.GetItem(battleCardList.transform);
			card.Init(player.cardDragRect, player.listHandCards.transform, battleCardList.transform, player);
			card.ShowCardDirect(battleCard);
		}

		// Layout runs once, after all battlefield cards have been added.
		battleCardList.SetLayoutHorizontal(false);
		int playerCount = battleInfo.Players.Count;
		for (int i = 0; i < playerCount; ++i)
		{
			// Pairs each player with the other one for two players: 0 faces 1 and 1 faces 0.
			int faceIndex = Mathf.Abs(i - 1);
			players[i].Init(battleInfo.Players[i], battleInfo.Players[faceIndex], battleInfo);
		}
		if (battleInfo.Type == (int) GameConst.BattleType.Adventure && ModelAdventure.inst.adventureInfo.WaitForResume)
		{
			PanelManager.inst.OpenPanel<PanelAdventureResume>();
		}
		// Started only after the player views are initialised, so the first dispatched event finds
		// them ready.
		StartCoroutine(HandleEvent());
	}

	public override void OnClose()
	{
		base.OnClose();
		// KillAll stops every DOTween tween running, not only this panel's.
		DG.Tweening.DOTween.KillAll();
	}

	protected override void AddListeners()
	{
		base.AddListeners();
		ModelBattle.inst.onBattleEvent += OnBattleEvent;
		ModelBattle.inst.onBattleResult += FinishBattle;
		ModelBattle.inst.onBattleReconnect += OnBattleReconnect;
	}

	protected override void RemoveListeners()
	{
		base.RemoveListeners();
		ModelBattle.inst.onBattleEvent -= OnBattleEvent;
		ModelBattle.inst.onBattleResult -= FinishBattle;
		ModelBattle.inst.onBattleReconnect -= OnBattleReconnect;
	}

	/// <summary>
	/// Only queues the events. They are played later by HandleEvent, so events that arrive during
	/// an animation wait their turn.
	/// </summary>
	public void OnBattleEvent(RepeatedField<BattleEvent> evts)
	{
		foreach (var evt in evts)
		{
			_evtsQueue.Enqueue(evt);
		}
	}

	private void OnBattleReconnect()
	{
		// Reconnection rebuilds the screen: the panel is closed and then opened again through
		// PanelManager.
		OnClose();
		PanelManager.inst.OpenPanel<PanelBattle>();
	}

	// 处理战斗事件
	private System.Collections.IEnumerator HandleEvent()
	{
		// Each pass takes at most one event and then yields a frame. When a handler returns an
		// animation, the next event waits until it ends. isInEvent is true on every player while
		// events remain, and false once the queue is empty.
		for (;;)
		{
			if (_evtsQueue.Count > 0)
			{
				foreach (var player in players)
				{
					player.isInEvent = true;
				}
				var evt = _evtsQueue.Dequeue();
				// Most event types carry the player index in IntParam. Others carry it in
				// IntArrayParam[0], followed by their values.
				if (evt.Type == (int) GameConst.EventType.DealCard)
				{
					AudioManager.inst.Play("draw");
					yield return players[evt.IntParam].DealCard(evt.HandCard);
				}
				else if (evt.Type == (int) GameConst.EventType.BeHurt)
				{
					int index = evt.IntArrayParam[0];
					yield return players[index].BeHurt(evt.IntArrayParam[1], evt.IntArrayParam[2]);
				}
				else if (evt.Type == (int) GameConst.EventType.SwitchTurn)
				{
					SwitchTurn(evt.IntParam);
				}
				else if (evt.Type == (int) GameConst.EventType.RoundStart)
				{
					int index = evt.IntArrayParam[0];
					yield return players[index].OnUseCard(evt.IntArrayParam[1], evt.IntArrayParam[2]);
				}
				else if (evt.Type == (int) GameConst.EventType.AddEquip)
				{
					yield return players[evt.IntParam].AddEquip(evt.HandCard);
				}
				else if (evt.Type == (int) GameConst.EventType.RefreshDeck)
				{
					players[evt.IntParam].RefreshDeck(evt.DeckCards);
				}
				else if (evt.Type == (int) GameConst.EventType.AddToken)
				{
					int index = evt.IntArrayParam[0];
					players[index].AddToken(evt.IntArrayParam[1], evt.IntArrayParam[2]);
				}
				else if (evt.Type == (int) GameConst.EventType.RemoveToken)
				{
					int index = evt.IntArrayParam[0];
					players[index].RemoveToken(evt.IntArrayParam[1]);
				}
				else if (evt.Type == (int) GameConst.EventType.UpdateHp)
				{
					int index = evt.IntArrayParam[0];
					players[index].UpdateHp(evt.IntArrayParam[1]);
				}
				else if (evt.Type == (int) GameConst.EventType.RemoveEquip)
				{
					yield return players[evt.IntParam].OnRemoveEquip(evt.IntArrayParam);
				}
				else if (evt.Type == (int) GameConst.EventType.UpdateMp)
				{
					int index = evt.IntArrayParam[0];
					players[index].UpdateMp(evt.IntArrayParam[1]);
				}
				else if (evt.Type == (int) GameConst.EventType.UpdateMaxHp)
				{
					int index = evt.IntArrayParam[0];
					players[index].UpdateMaxHp(evt.IntArrayParam[1]);
				}
				else if (evt.Type == (int) GameConst.EventType.UpdateMaxMp)
				{
					int index = evt.IntArrayParam[0];
					players[index].UpdateMaxMp(evt.IntArrayParam[1]);
				}
				else if (evt.Type == (int) GameConst.EventType.UpdateToken)
				{
					int index = evt.IntArrayParam[0];
					players[index].UpdateToken(evt.IntArrayParam[1], evt.IntArrayParam[2]);
				}
				else if (evt.Type == (int) GameConst.EventType.AddHandCard)
				{
					yield return players[evt.IntParam].AddHandCard(evt.HandCard);
				}
				else if (evt.Type == (int) GameConst.EventType.RemoveHandCard)
				{
					yield return players[evt.IntParam].RemoveHandCards(evt.IntArrayParam);
				}
				else if (evt.Type == (int) GameConst.EventType.BattleCardIntoDeck)
				{
					int index = evt.IntArrayParam[0];
					yield return players[index].BattleCardIntoDeck(evt.IntArrayParam[1]);
				}
				else if (evt.Type == (int) GameConst.EventType.UpdateBattleCard)
				{
					// The model's battle card with the matching Guid is replaced first, then the
					// matching view is refreshed. Each search stops at its first match, and no
					// match leaves that side unchanged.
					BattleInfo battleInfo = ModelBattle.inst.battleInfo;
					for (int i = 0; i < battleInfo.BattleCards.Count; ++i)
					{
						var battleCard = battleInfo.BattleCards[i];
						if (battleCard.Guid == evt.HandCard.Guid)
						{
							battleInfo.BattleCards[i] = evt.HandCard;
							break;
						}
					}
					int childCount = battleCardList.transform.childCount;
					for (int i = 0; i < childCount; ++i)
					{
						ViewHandCard viewBattleCard = battleCardList.transform.GetChild(i).GetComponent<ViewHandCard>();
						if (viewBattleCard.card.Guid == evt.HandCard.Guid)
						{
							viewBattleCard.RefreshCard(evt.HandCard);
							break;
						}
					}
				}
				else if (evt.Type == (int) GameConst.EventType.UpdateHandCard)
				{
					players[evt.IntParam].UpdateHandCard(evt.HandCard);
				}
				else if (evt.Type == (int) GameConst.EventType.RemoveBattleCard)
				{
					yield return players[evt.IntParam].OnRemoveBattleCard(evt.IntArrayParam[0]);
				}
				else if (evt.Type == (int) GameConst.EventType.UpdateGraveyard)
				{
					players[evt.IntParam].UpdateGraveyard(evt.IntArrayParam);
				}
				else if (evt.Type == (int) GameConst.EventType.BattleCardBackToEquip)
				{
					yield return players[evt.IntParam].BattleCardBackToEquip(evt.IntArrayParam);
				}
				else if (evt.Type == (int) GameConst.EventType.UseEquip)
				{
					yield return players[evt.IntParam].OnUseEquip(evt.IntArrayParam[0]);
				}
				else if (evt.Type == (int) GameConst.EventType.StealCard)
				{
					yield return players[evt.IntParam].StealCard(evt.IntArrayParam[0]);
				}
				else if (evt.Type == (int) GameConst.EventType.NotifyClientSelect && evt.IntParam == 0)
				{
					players[evt.IntParam].OnSelectCards(evt.IntArrayParam);
				}
				else if (evt.Type == (int) GameConst.EventType.UpdateEquip)
				{
					players[evt.IntParam].UpdateEquip(evt.HandCard);
				}
				else if (evt.Type == (int) GameConst.EventType.UpdateSkill)
				{
					// A player without a skill view ignores skill updates. The rune update below
					// does the same.
					if (players[evt.IntParam].viewSkill != null)
					{
						players[evt.IntParam].viewSkill.UpdateSkill(evt.Skill);
					}
				}
				else if (evt.Type == (int) GameConst.EventType.BattleCardEnterHand)
				{
					yield return players[evt.IntParam].BattleCardEnterHand(evt.IntArrayParam[0]);
				}
				else if (evt.Type == (int) GameConst.EventType.ChooseCard)
				{
					players[evt.IntParam].ChooseCard(evt.IntArrayParam[0]);
				}
				else if (evt.Type == (int) GameConst.EventType.UpdateRune)
				{
					if (players[evt.IntParam].viewSkill != null)
					{
						players[evt.IntParam].viewSkill.UpdateRune(evt.Rune);
					}
				}
				else if (evt.Type == (int) GameConst.EventType.ClearItem)
				{
					players[evt.IntParam].ClearItems();
				}
				else if (evt.Type == (int) GameConst.EventType.AddItem)
				{
					players[evt.IntParam].AddItem(evt.HandCard);
				}
				else if (evt.Type == (int) GameConst.EventType.ChangeState)
				{
					players[evt.IntParam].ChangeState(evt.IntArrayParam[0]);
				}
				else if (evt.Type == (int)GameConst.EventType.ChangeSkill)
				{
					players[evt.IntParam].ChangeSkill(evt.Skills);
				}
				else if (evt.Type == (int)GameConst.EventType.TriggerRune)
				{
					players[evt.IntParam].TriggerRune(evt.IntArrayParam[0]);
				}
				else if (evt.Type == (int)GameConst.EventType.StealEquip)
				{
					yield return players[evt.IntParam].StealEquip(evt.IntArrayParam[0]);
				}
				else if (evt.Type == (int)GameConst.EventType.ChooseSkillCard)
				{
					players[evt.IntParam].ChooseSkillCard(evt.IntArrayParam[0]);
				}
				else if (evt.Type == (int)GameConst.EventType.MetamorphicCard)
				{
					// Here IntParam holds the Guid of a battlefield card. That card's view is
					// returned to its owner's pool, and one new view per entry in DeckCards is
					// added under battleCardList in its place.
					var cardList = battleCards;
					for (int i = 0; i < cardList.Count; ++i )
					{
						var card = cardList[i];
						if (card.card.Guid == evt.IntParam)
						{
							ViewBattlePlayerInfo player = players[card.card.OwnerIndex];
							player.cardPool.RecycleItem(card, true);
							foreach (var deckCard in evt.DeckCards)
							{
								ViewHandCard viewBattleCard = player.cardPool.GetItem(battleCardList.transform);
								viewBattleCard.Init(player.cardDragRect, player.listHandCards.transform, battleCardList.transform, player);
								viewBattleCard.ShowCardDirect(deckCard, false);
							}
							break;
						}
					}
				}
				else if (evt.Type == (int)GameConst.EventType.HandCardIntoDeck)
				{
					yield return players[evt.IntParam].HandCardEnterDeck(evt.IntArrayParam, evt.DeckCards);
				}
				else if (evt.Type == (int)GameConst.EventType.EquipBackToOwner)
				{
					
					// IntArrayParam[0] picks the player whose handler runs, [1] the other player
					// view passed to it, and [2] the value handed over.
					yield return players[evt.IntArrayParam[0]].EquipBackToOwner(evt.IntArrayParam[2], players[evt.IntArrayParam[1]]);
				}
				else if (evt.Result != null)
				{
					FinishBattle(evt.Result);
				}
			}
			else
			{
				foreach (var player in players)
				{
					player.isInEvent = false;
				}
			}
			// Also makes an empty queue poll once per frame instead of blocking.
			yield return null;
		}
	}

	// 完成战斗
	private void FinishBattle(BattleResult result)
	{
		// Reached both from ModelBattle.onBattleResult and from a queued event. Subscribers to
		// onBattleResult are notified before the battle-type routing below.
		btnEndTurn.gameObject.SetActive(false);
		btnSetting.gameObject.SetActive(false);
		btnWin.gameObject.SetActive(true);
		onBattleResult?.Invoke(result);
		if (result.Type == (int) GameConst.BattleType.Adventure)
		{
			if (!result.IsWin)
			{
				// Runs from the result panel on an adventure loss and does nothing in a guide
				// adventure. With ResumeCount at 0 it offers a resume and leaves the battle open;
				// otherwise it shows the fail panel and ends the battle.
				Action callback = () =>
				{
					if (!ModelAdventure.inst.adventureInfo.IsGuide)
					{
						if (ModelAdventure.inst.adventureInfo.ResumeCount == 0)
						{
							PanelManager.inst.OpenPanel<PanelAdventureResume>();
						}
						else
						{
							PanelManager.inst.OpenPanel<PanelAdventureFail>();
							ModelBattle.inst.BattleEnd();
						}
					}
				};
				PanelManager.inst.OpenPanel<PanelBattleResult>(result, callback);
			}
            else
            {
				PanelManager.inst.OpenPanel<PanelBattleResult>(result);
				ModelBattle.inst.BattleEnd();
			}
		}
		else if (result.Type == (int)GameConst.BattleType.Test)
		{
			ModelBattle.inst.BattleEnd();
			GameStateManager.inst.EnterState(GameState.BattleTest);
		}
		else if (result.Type == (int) GameConst.BattleType.Dungeon)
		{
			// Both outcomes end the battle: a win shows the dungeon result panel, and a loss
			// returns to the main state with PanelDungeon.
			if (result.IsWin)
			{
				PanelManager.inst.OpenPanel<PanelDungeonBattleResult>();
			}
			else
			{
				GameStateManager.inst.EnterState(GameState.Main, false, typeof(PanelDungeon));
			}
			ModelBattle.inst.BattleEnd();
		}
		else if (result.Type == (int)GameConst.BattleType.Ladder)
		{
			PanelManager.inst.OpenPanel<PanelLadderBattleResult>(result.IsWin);
			ModelBattle.inst.BattleEnd();
		}
		
		// For every battle type, hands are locked and the queue is emptied, so events still
		// waiting are never played.
		foreach (var player in players)
		{
			player.SetHandCardsLockState(true);
		}
		_evtsQueue.Clear();
		players[0].SetBigMode(false, true);
	}

	// 切换回合
	private void SwitchTurn(int turnIndex)
	{
		// Clearing the lock lets the end-turn button work again in the new turn.
		_turnBtnLock = false;
		// Index 1 shows the enemy-turn animation and index 0 the self-turn one. Every player view
		// is told of the change before the animation plays.
		enemyTurnAnim.gameObject.SetActive(turnIndex == 1);
		selfTurnAnim.gameObject.SetActive(turnIndex == 0);
		foreach (var player in players)
		{
			player.OnTurnChanged(turnIndex);
		}

		if (turnIndex == 0)
		{
			selfTurnAnim.Play();
		}
		else
		{
			enemyTurnAnim.Play();
		}
	}
}
