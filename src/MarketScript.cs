/*
 * Runs the shop. BuyItem checks the tutorial state, the level cap and the gem or coin balance. It
 * then applies either a permanent stat gain through addDpc or a timed boost, and finally charges
 * coins, levels the item up, unlocks skins and saves. ReceiveGift grants items without payment.
 * Timed boosts are undone by coroutines that subtract the added amounts after the item's
 * timerDuration, and one instance is kept across scene loads.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MarketScript : MonoBehaviour
{
    public static MarketScript _instance;

    /// <summary>
    /// Returns the kept instance; when none is set yet, it finds one in the scene and marks it to
    /// survive scene loads.
    /// </summary>
    public static MarketScript singletonInstance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<MarketScript>();

                DontDestroyOnLoad(_instance.gameObject);
            }

            return _instance;
        }
    }

    /// <summary>
    /// The first instance to wake becomes the shared one, and any later copy destroys its whole
    /// GameObject, so only one shop stays alive.
    /// </summary>
    void Awake()
    {
        if (_instance == null)
        {
            _instance = this;
            DontDestroyOnLoad(this);
        }
        else
        {
            if (this != _instance)
                Destroy(this.gameObject);
        }
    }

	public tutorial tut;
	
	/// <summary>
	/// Grants an item without charging. Coin items are ignored, skins are unlocked, refreshed and
	/// saved by id, and equipment is saved and its equip display refreshed. Other types are only
	/// marked purchased.
	/// </summary>
	public void ReceiveGift(float value,ItemTypes myItemType,Items itemScript)
	{
		if (myItemType == ItemTypes.itemCoins)
			return;
		
		itemScript.purchased = true;
		
		if (myItemType == ItemTypes.itemSkin)
		{
			itemScript.purchased = true;
			itemScript.lockState = LockState.unlocked;
			itemScript.MyUpdate();
			
			SaveData.singletonInstance.Save(itemScript.myId);
		}
		
		if (myItemType == ItemTypes.equipment)
		{
			SaveData.singletonInstance.SaveEquipment(itemScript);
			itemScript.UpdateEquipGUI();
		}
	}

    /// <summary>
    /// The order matters: tutorial overrides first, then the level cap, then payment, and coins are
    /// deducted only after the effect is applied. Items already purchased fail both payment
    /// conditions and reach the final else branch.
    /// </summary>
    public void BuyItem(float cost, float value, ItemTypes myItemType, Items itemScript)
    {
		
		
		// Tutorial step 1 makes the purchase free and accepts only tap upgrades, which the purchase
		// below then applies. Other item types return with nothing changed. The step advances when
		// the item is at level 4.
		if (tut.stackIndex == 1)
		{
			cost = 0;
			if ( myItemType == ItemTypes.itemDpc)
			{
				PlayerEffects.singletonInstance.UsePlayerStatEffect();
				PlayerEffects.singletonInstance.UseSpecialEffect(myItemType,0);
				
				if (itemScript.itemLevel == 4)
				tut.UpdateMyTutStack();
				
				GameUi.singletonInstance.MyUpdate();
			}
			else
			{
				return;	
			}
			
		}
		
		// Tutorial step 3 makes the purchase free and accepts only itemDpsValue items. The step
		// advances at once, before the purchase below runs, and any other type returns unchanged.
		if (tut.stackIndex == 3)
		{
			cost = 0;
			if (myItemType == ItemTypes.itemDpsValue)
			{
				PlayerEffects.singletonInstance.UseSpecialEffect(myItemType,0);
				tut.UpdateMyTutStack();
				PlayerEffects.singletonInstance.UsePlayerStatEffect();
				GameUi.singletonInstance.MyUpdate();
			}
			else
			{
				return;	
			}
			
		}
		
		// The level cap blocks only heroes and skills; other types at or above maxLevel carry on.
		if (itemScript.itemLevel >= itemScript.maxLevel)
		{
			if (myItemType == ItemTypes.heroes || myItemType == ItemTypes.skills)
			{
				RewardNotification.singletonInstance.UpdateNotification("Already maxed out!",NotiRewardType.none);
				return;
			}
		}
        
		
		// Gem-priced items compare and charge itemScript.cost rather than the cost argument, so
		// the tutorial's zero price does not apply here. Only skins are unlocked and charged;
		// other gem items return with nothing changed. The gem > 0 check skips the deduction when
		// the balance is zero.
		if (itemScript.iCostGem == true && !itemScript.purchased)
		{
			if (GameController.singletonInstance.gem >= itemScript.cost)
			{
				if (myItemType == ItemTypes.itemSkin)
				{
					itemScript.purchased = true;
					itemScript.lockState = LockState.unlocked;
					SaveData.singletonInstance.Save (itemScript.myId);

					if (GameController.singletonInstance.gem > 0)
						GameController.singletonInstance.AddGem(-((int)itemScript.cost));
				}
				return;
			}
			else
			{
				RewardNotification.singletonInstance.UpdateNotification("Not enough gems!",NotiRewardType.none);
				return;
			}
		}
		else if ((GameController.singletonInstance.coins >= cost && !itemScript.purchased) || (!itemScript.purchased && (GameController.singletonInstance.coinsBillion >= 1)))
		{
			// This branch is reached when the item is unpurchased and either coins cover the cost
			// or coinsBillion is at least 1; the second case lets a purchase through even when
			// coins is below cost. Permanent items add their value to a stat straight away.
			if (itemScript.permanant)
			{
			    string str = GameUi.singletonInstance.ConvertStr(value.ToString("n0"));

                addDpc(cost, value, myItemType);
                PlayerEffects.singletonInstance.UsePlayerStatEffect();

            }
			else
			{
				// A running timer blocks a second paid purchase, but a free one (cost 0, as in the
				// tutorial) still goes through and adds another boost.
				if (itemScript.startTimer && cost != 0)
				{
					Debug.Log("You're already using this buff");
					return;
				}

				// Linear boosts ignore the value argument and add the item's own value, rounded to
				// a whole number, to the temporary tap or auto-tap stat.
				if (itemScript.boostType == BoostType.linear)
				{
					value = Mathf.RoundToInt(itemScript.value);
					
					if (itemScript.myItemType == ItemTypes.itemDpc)
					{
						string str = GameUi.singletonInstance.ConvertStr(value.ToString("n0"));
						if (!itemScript.isPickUp)
						RewardNotification.singletonInstance.UpdateNotification(str + " Tap " + "\npower up" ,NotiRewardType.tapStr);

						PlayerStats.singletonInstance.dpcTemp += value;
						PowerUpSystem.singletonInstance.AssignPowerUpInfo(str + " Tap",itemScript.imageItem,itemScript.timerDuration);
					}
					
					if (itemScript.myItemType == ItemTypes.itemDpsValue)
					{
						string str = GameUi.singletonInstance.ConvertStr(value.ToString("n0"));
						
						PowerUpSystem.singletonInstance.AssignPowerUpInfo(str + " Auto Tap",itemScript.imageItem,itemScript.timerDuration);
						PlayerStats.singletonInstance.dpsTemp += value;
					}
				}
					
				if (itemScript.boostType == BoostType.percentage)
				{
						
					if (itemScript.myItemType == ItemTypes.itemDpc)
					{
						// The boost is a percentage of current dpc plus the equipment and hero tap
						// totals. When none is set, the totals are scaled too; otherwise they are
						// added whole. Example: value 10, dpc 500 and totals of 200 give 50 + 20 =
						// 70 with none, or 50 + 200 = 250 without.
						float itemValue = ((itemScript.value/100) * PlayerStats.singletonInstance.dpc);

                        if (itemScript.none)
                        {
                            itemValue += (itemScript.value / 100) * (PlayerStats.singletonInstance.equipmentDpcTotal + PlayerStats.singletonInstance.heroesDpcTotal);
                        }


                        if (!itemScript.none)
                        {
                            itemValue += PlayerStats.singletonInstance.equipmentDpcTotal + PlayerStats.singletonInstance.heroesDpcTotal;
                        }

                        PlayerStats.singletonInstance.dpcTemp += itemValue;
						itemScript.dummyvalue = itemValue;
						string str = GameUi.singletonInstance.ConvertStr(itemValue.ToString("n0"));
						PowerUpSystem.singletonInstance.AssignPowerUpInfo("+" + str + " Tap "  , itemScript.imageItem, itemScript.timerDuration);

						if (!itemScript.isPickUp)
						RewardNotification.singletonInstance.UpdateNotification(str + " Tap "+ "\npower up" ,NotiRewardType.tapStr);
					}
						
					if (itemScript.myItemType == ItemTypes.itemDpsValue)
					{
						// Each part is rounded and its removal is scheduled separately, so exactly
						// the added amount is subtracted after timerDuration. Example: value 20
						// and dps 1000 add 200 to dpsTemp.
						float itemValue = Mathf.RoundToInt((itemScript.value/100) * PlayerStats.singletonInstance.dps);
						PlayerStats.singletonInstance.dpsTemp += itemValue;
						float boostDuration = itemScript.timerDuration;
                        StartCoroutine(RemovePowerStats(boostDuration,itemValue,0,false));

                        
						//HEROES INTERACT START
						float heroItemT = Mathf.RoundToInt((itemScript.value/100) * HeroesManager.singletonInstance.heroesDpsValue[0]);
						// Each of the first four heroes gets the same percentage of its own DPS,
						// so both lists need at least four entries. With value 20 and a hero DPS
						// of 50, that hero gains 10, and the four gains are summed into the
						// displayed total.
						HeroesManager.singletonInstance.heroBoostedDpsList[0] += heroItemT;
                        StartCoroutine(RemovePowerStats(boostDuration, heroItemT, 0,true));

                        
                        itemValue += heroItemT;

                        heroItemT = Mathf.RoundToInt((itemScript.value/100) * HeroesManager.singletonInstance.heroesDpsValue[1]);
						HeroesManager.singletonInstance.heroBoostedDpsList[1] += heroItemT;
                        StartCoroutine(RemovePowerStats(boostDuration, heroItemT, 1, true));

                        
                        itemValue+= heroItemT;

						heroItemT = Mathf.RoundToInt((itemScript.value/100) * HeroesManager.singletonInstance.heroesDpsValue[2]);
						HeroesManager.singletonInstance.heroBoostedDpsList[2] += heroItemT;
                        StartCoroutine(RemovePowerStats(boostDuration, heroItemT, 2, true));

                        
                        itemValue += heroItemT;

						heroItemT = Mathf.RoundToInt((itemScript.value/100) * HeroesManager.singletonInstance.heroesDpsValue[3]);
						HeroesManager.singletonInstance.heroBoostedDpsList[3] += heroItemT;
                        StartCoroutine(RemovePowerStats(boostDuration, heroItemT, 3, true));

                        
                        itemValue += heroItemT;

                        //HEROES INTERACT END
                        string str = GameUi.singletonInstance.ConvertStr(itemValue.ToString("n0"));
						itemScript.dummyvalue = itemValue;

						PowerUpSystem.singletonInstance.AssignPowerUpInfo("+" + str + " Spot",itemScript.imageItem,itemScript.timerDuration);
						if (!itemScript.isPickUp)
						RewardNotification.singletonInstance.UpdateNotification(str + " Spot"+"\npower up" ,NotiRewardType.tapStr);
					}
				}	
					
						

				// Ends the timer after timerDuration; the item's next MyUpdate then removes the boost
				// and clears startTimer, so the buff can be bought again.
				itemScript.timer = itemScript.timerDuration;
				itemScript.startTimer = true;
				StartCoroutine(TurnOffPowerUp(itemScript));
			}
			
			
			// The int cast drops any fraction, so a cost of 12.7 counts as 12 in the spent total.
			GameController.singletonInstance.coinsSpent += (int)cost;
			// Coins are taken only after the effects above are applied, and saved with the spent total.
			GameController.singletonInstance.UpdateCoin(-cost);

			
			// Items with expoBool gain a level and are saved by name. For skills, a missing
			// SkillManager or a locked skill returns here, which skips the level-up, the save, the
			// sound and the refresh below.
			if (itemScript.expoBool)
			{
				if (itemScript.myItemType == ItemTypes.skills)
				{
					if (SkillManager.singletonInstance == null)
						return;
					
					if (SkillManager.singletonInstance.skillList[itemScript.skillId].isLocked == true)
					{
						return;
					}
				}
				
				itemScript.itemLevel += 1;
				itemScript.UpdateSkillInfo();
				GameController.singletonInstance.skillIntroUpgrade.SetActive(false);
				SaveData.singletonInstance.SaveItem(itemScript.itemName);
			}
			
			if (myItemType == ItemTypes.itemSkin)
			{
				itemScript.purchased = true;
				itemScript.lockState = LockState.unlocked;
				SaveData.singletonInstance.Save (itemScript.myId);
			}

			if (myItemType == ItemTypes.equipment)
			{
				// Equipment with id 0 sets a stored flag to 1.
				if (itemScript.myId == 0)
				{
					PlayerPrefs.SetInt("abshu",1);
				}
			}

			PlayerPrefs.SetFloat("c",GameController.singletonInstance.coins);
			SoundManager.singletonInstance.soundUseItem();
			itemScript.MyUpdate();
			
			if (itemScript.isSkillAdditional == true)
			{	
				if (itemScript.itemLevel > 0)
				{
						itemScript.UseAdditionalSkill();
				}
			}

			itemScript.UpdateSkillInfo();
		}
		else
		{

            // This branch is reached when the balance is short or the item is already purchased.
            // Purchased skins get no message, while every other type shows the same
            // not-enough-coins notice.
            if (myItemType == ItemTypes.itemSkin)
            {
                if (!itemScript.purchased)
                {
                    RewardNotification.singletonInstance.UpdateNotification("Not enough coins",NotiRewardType.coin);
                }
                
            }
            else
            {
                RewardNotification.singletonInstance.UpdateNotification("Not enough coins",NotiRewardType.coin);
            }
        }
        
        // This refresh runs on every path that did not return early, including the failure
        // messages.
        GameUi.singletonInstance.MyUpdate();
    }

    /// <summary>
    /// Waits for the boost duration, then subtracts the exact amount that was added, either from
    /// the hero's boosted entry or from dpsTemp.
    /// </summary>
    IEnumerator RemovePowerStats(float wait, float value, int hIndex , bool isHero)
    {
        yield return new WaitForSeconds(wait);

        if (isHero)
        {
            HeroesManager.singletonInstance.heroBoostedDpsList[hIndex] = HeroesManager.singletonInstance.heroBoostedDpsList[hIndex] - value;
        }
        else
            PlayerStats.singletonInstance.dpsTemp = PlayerStats.singletonInstance.dpsTemp - value;
    }

    /// <summary>
    /// Only zeroes the timer after the wait; no stat is changed here.
    /// </summary>
    IEnumerator TurnOffPowerUp(Items item)
	{
		yield return new WaitForSeconds(item.timerDuration);
		item.timer = 0;
		
	}

	/// <summary>
	/// Applies a permanent gain for the given type after re-checking the same coin condition as
	/// BuyItem, then saves the player's status. Other types get only the special effect and the
	/// save.
	/// </summary>
	public void addDpc(float cost, float value, ItemTypes myItemType)
	{
		if (GameController.singletonInstance.coins >= cost || GameController.singletonInstance.coinsBillion >= 1)
		{
			
			PlayerEffects.singletonInstance.UseSpecialEffect(myItemType,0);
			
			if (myItemType == ItemTypes.itemDpc)
			{
				PlayerStats.singletonInstance.dpc += value;
			}
			
			
			
			if (myItemType == ItemTypes.itemDpsInterval)
			{
				// The interval is clamped at zero: a dpsTimerMax of 0.5 with value 0.8 ends at 0,
				// not -0.3.
				PlayerStats.singletonInstance.dpsTimerMax -= value;
				
				if (PlayerStats.singletonInstance.dpsTimerMax <= 0)
				{
					PlayerStats.singletonInstance.dpsTimerMax = 0;
				}
			}
			
			if (myItemType == ItemTypes.itemDpsValue)
			{
				PlayerStats.singletonInstance.dps += value;
			}
			
			if (myItemType == ItemTypes.itemCoins)
			{
				// Coin items pay out their value; BuyItem then deducts the cost separately.
				GameController.singletonInstance.UpdateCoin(value);
			}
			
			
			SaveData.singletonInstance.SavePlayerGameStatus();
		}
	}
}
