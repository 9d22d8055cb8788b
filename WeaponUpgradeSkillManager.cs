/*
 * Checks a skill-upgrade request, asks the player to confirm it, sends it to the server and
 * applies the reply. ClickBtnEvent is called by UIMenu_WeaponSkill with package indexes, the total
 * success chance and the gem purchase count. The confirmation dialog's OK action builds the item
 * string and calls C2SManager.UpgradeSkill. The success callback deducts coins and gems at the
 * pre-upgrade level, saves the user and hands the result to UIMenu_WeaponSkill.CloseDoorAnim. The
 * failure callback only shows a dialog chosen by the server's code.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

//This class is management the weapon upgrade data 
public class WeaponUpgradeSkillManager : MonoBehaviour
{
    private int maxItemCount = 4;

    //Determins whether the item upgreade the skill successfully
    public bool IsSuccessUpgradeSkill(int _itemCounts)
    {
        return true;
    }

    //TouchEvent 
    //when the button was pressed ,this function is excute
    //the first index is the package index of the weapon, the item list holds the package indexes of the selected items
    public void ClickBtnEvent(int _selectWeaponIndex, List<int> _itemIndex, float _pro, int _clickCounts)
    {
        #region Client Logic
        //check the selectweapon and seletedweapon is empty
        if (_selectWeaponIndex == -1)
        {
            DialogManager.instance.Init(GlobalText.Reward_TipHead, GlobalText.Equip_WeaponSkill_TipNoWeapons, null);
            return;
        }
        // The level and snapshot are taken before the request because the callbacks run later, and
        // both the cost deduction and the before-view use the pre-upgrade state.
        Weapon _weapon = GameRunningData.m_pIns.package.weapons[_selectWeaponIndex];
        int originLevel = _weapon.SkillLevel;
        // A new weapon built from the same identifier, kept apart from the package entry for the
        // before-view.
        Weapon oldWeapon = WeaponFactory.Instance().CreateWeapon(_weapon.GetWeaponIdentifier());
        if (_weapon.SkillLevel >= _weapon.maxSkilllevel)
        {
            DialogManager.instance.Init(GlobalText.Reward_TipHead, GlobalText.Equip_WeaponSkill_MaxSkillLevel, null);
            return;
        }
    #endregion
        string message = string.Empty;
        //send to the server,user datas,seleted items,and selected weapon
        //need  selectWeaponIndex,itemIndex.count  ,probability,skillitem.using or not

        if (_pro <= 0)
        {
            // A chance of 0 or less means no items and no gem purchases, so there is nothing to
            // spend.
            DialogManager.instance.Init(GlobalText.Reward_TipHead, GlobalText.Equip_WeaponSkill_TipNoItemsOrGems, null);
            return;
        }

        // Only the coin cost is checked here; gems were checked per purchase in the menu.
        if (GameRunningData.m_pIns.userInfo.gold < GameConstant.SkillUp_NeedCoins(_weapon.SkillLevel))
        {
            DialogManager.instance.Init(GlobalText.Reward_TipHead, GlobalText.Equip_WeaponSkill_TipNoEnoughCoins, () => { CoinShopController.instance.ShowShopPanel(); }, null);
            return;
        }

        message = GlobalText.Equip_WeaponSkill_SureToUpgrade;
        // Captured by the server callback and set from the reply code.
        bool isSkillUpSuccess = false;
        //ok btn event
        DialogManager.instance.Init(GlobalText.Reward_TipHead, message, () =>
        {
            string s = string.Empty;
            // Items are joined with ';' and the trailing separator is removed: [3, 7] becomes
            // "3;7", and with no items the string stays empty.
            if (_itemIndex.Count > 0)
            {
                foreach (int item in _itemIndex)
                {
                    s += item + ";";
                }
                //clear last ';'
                s = s.Remove(s.Length - 1, 1);
            }

            //TechNode 
            int npowerful = GameRunningData.m_pIns.userInfo.tutorialProgress;
            // In the tutorial, objects changed for the guidance are restored before the request is
            // sent.
            if (npowerful == GameConstant.Tutorial_UpgradeSkill_BeginningTeachNode)
            {
                //restore sth
                UIMenu_Tutorial.singleton.Equip_WeaponSkill_RestoreGameObjects();
            }

            C2SManager.m_pIns.UpgradeSkill(_selectWeaponIndex.ToString(), _weapon.maxSkilllevel.ToString(), s, _pro.ToString(), _clickCounts.ToString(),
                (string[] strs) =>
                {
                    //tutorial
                    if (npowerful == GameConstant.Tutorial_UpgradeSkill_BeginningTeachNode)
                    {
                        // In the tutorial, the end node is posted with empty callbacks and list
                        // scrolling is restored before the reply code is read.
                        C2SManager.m_pIns.PostTeachingNode(GameConstant.Tutorial_UpgradeSkill_EndTeachNode, (string[] a) => { }, (string[] a) => { });
                        ScrollListManager.instance.packageList.RestoreScrollistMoving();
                    }

                    // "0" marks success and "1" marks failure; any other or empty reply leaves
                    // isSkillUpSuccess false.
                    if (strs.Length > 0 && strs[0].Equals("0"))
                    {
                        //skill up success
                        isSkillUpSuccess = true;
                    }
                    else if (strs.Length > 0 && strs[0].Equals("1"))
                    {
                        //skill up failed
                        isSkillUpSuccess = false;
                    }
                    //Update the coins 

                    int t = 0;
                    // Coins and gems are deducted locally, using the level and purchase count
                    // captured before the request.
                    GameRunningData.m_pIns.userInfo.gold -= GameConstant.SkillUp_NeedCoins(originLevel);
                    GameRunningData.m_pIns.userInfo.gem -= GameConstant.SkillUp_NeedGems(originLevel, _clickCounts, ref t);
                    UIMenuControl.singleton.RefreshUserInfoData();

                    ProfileManager.GetSingleton().SaveUserInfo();
                    // Starts the result sequence, which later removes the consumed items.
                    UIMenu_WeaponSkill.singleton.CloseDoorAnim(isSkillUpSuccess, oldWeapon);
                },
                (string[] strs) =>
                {
                    // Code 120 leads to the gem shop prompt, 130 to the coin shop prompt, and
                    // anything else to a connection error.
                    if (strs.Length > 0 && strs[0].Equals("120"))
                    {
                        DialogManager.instance.Init(GlobalText.Reward_TipHead, GlobalText.Result_LackGem_Content, () => { ShopController.instance.ShowShopPanel(); }, null);
                    }
                    else if (strs.Length > 0 && strs[0].Equals("130"))
                    {
                        DialogManager.instance.Init(GlobalText.Reward_TipHead, GlobalText.Equip_WeaponSkill_TipNoEnoughCoins, () => { CoinShopController.instance.ShowShopPanel(); }, null);
                    }
                    else
                    {
                        DialogManager.instance.Init(GlobalText.Reward_TipHead, GlobalText.Connect_Error, null);
                    }
                }
                );
        }, null);

    }
}
