/*
 * Fills one weapon shop card and handles its buy click. Init stores the price type and cost, picks
 * a frame by star and takes that frame's UIButton, then shows the element animation, stars, level,
 * weapon preview, price and name. Invoke_ClickBuy later uses the stored type and cost to check the
 * player's balance before asking WeaponShopManager to buy the entry at this card's index.
 */
using UnityEngine;
using EasyMotion2D;

public class WeaponShopSprite : DisplaySpirit {
    private int type;
    private int cost;

    public GameObject goldFrame;
    public GameObject silverFrame;
    public GameObject cooperFrame;

    public SpriteText weaponNameText;

    public SpriteText costNumText_Coin;
    public SpriteText costNumText_Gem;
    public SpriteText costNumText_RMB;

    public SpriteText weaponLvText;


    public GameObject gemPic;
    public GameObject coinPic;
    public GameObject RMBPic;

    public GameObject[] stars;

    public SpriteAnimation weaponAttribute;

    public GameObject weaponSprite;

    [HideInInspector]
    public UIButton button;

    public void Init(Weapon weapon, int _type,int _cost) {
        type = _type;
        cost = _cost;
        cooperFrame.SetActive(false);
        silverFrame.SetActive(false);
        goldFrame.SetActive(false);

        // Stars 2 and below use the copper frame, 3 silver, 4 and up gold; for example star 3
        // shows silverFrame and button becomes its UIButton.
        if (weapon.star <= 2) {
            cooperFrame.SetActive(true);
            button = cooperFrame.GetComponent<UIButton>();
        } else if (weapon.star == 3) {
            silverFrame.SetActive(true);
            button = silverFrame.GetComponent<UIButton>();
        } else if (weapon.star >= 4) {
            goldFrame.SetActive(true);
            button = goldFrame.GetComponent<UIButton>();
        }

        weaponAttribute.StopAll();

        // Colors other than red, blue and green leave the attribute animation stopped.
        if (weapon.Color == WEAPON_COLOR.RED) {
            weaponAttribute.Play("Weapon_Fire");
        } else if (weapon.Color == WEAPON_COLOR.BLUE) {
            weaponAttribute.Play("Weapon_Water");
        } else if (weapon.Color == WEAPON_COLOR.GREEN) {
            weaponAttribute.Play("Weapon_Tree");
        }
        // stars needs at least five entries; all are hidden, then the first weapon.star are shown,
        // so star 3 lights stars[0] to stars[2].
        for (int i = 0; i < 5; i++) {
            stars[i].SetActive(false);
        }

        for (int i = 0; i < weapon.star; i++) {
            stars[i].SetActive(true);
        }

        weaponLvText.Text = "" + weapon.Level;

        WeaponManager.Instance.InitByWeapon(weapon, weaponSprite, new Vector3(0.45f, 0.45f, 1));


        gemPic.SetActive(false);
        coinPic.SetActive(false);
        RMBPic.SetActive(false);

        // Type 1 is priced in coins, 2 in gems and 3 in RMB; any other type shows no price icon or
        // number.
        if (_type == 1) {
             coinPic.SetActive(true);
             costNumText_Coin.Text="" + _cost;
         } else  if (_type == 2) {
             gemPic.SetActive(true);
             costNumText_Gem.Text = "" + _cost;
         } else if(_type==3) {
             RMBPic.SetActive(true);
             costNumText_RMB.Text = "" + _cost;
         }


         // Cleared first because SetWeaponNamePrefix writes the prefix into this text and the name
         // is appended after it.
         weaponNameText.Text = string.Empty;
         UIMenu_DetailWeaponInfo.singleton.SetWeaponNamePrefix(weaponNameText, weapon.WeaponName, weapon.star, true, false);
        weaponNameText.Text += weapon.name;

    }

    private static DialogConfirmCallback gv;
    private static DialogConfirmCallback gw;

    void Invoke_ClickBuy() {
        SoundController.m_pIns.PlaySoundByName("Select");
        //判断金币是否够，不够则转跳到充值界面
        if (type == 1) {
            if (GameRunningData.m_pIns.userInfo.gold < cost) {
                DialogManager.instance.Init(GlobalText.Dialog_Sell_HighStar, GlobalText.Strengthen_LackCoins, () =>
                {
                    CoinShopController.instance.ShowShopPanel();
                }, null);
            }
            else {
                // The card's index string is parsed as the shop entry number.
                WeaponShopManager.instance.BuyWeapon(int.Parse(index));
            }
        }
        else if (type == 2) {
            if (GameRunningData.m_pIns.userInfo.gem < cost) {
                DialogManager.instance.Init(GlobalText.Dialog_Sell_HighStar, GlobalText.Result_LackGem_Content, () =>
                {
                    CoinShopController.instance.ShowShopPanel();
                }, null);
            }
            else {
                WeaponShopManager.instance.BuyWeapon(int.Parse(index));
            }
        }
        else {
            // Any other type, including 3, buys without a balance check here.
            WeaponShopManager.instance.BuyWeapon(int.Parse(index));
        }
    }
}
