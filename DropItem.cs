/*
 * Parses a drop code of the form type;item into a DROP_TYPE and its item text, and grades it into
 * rarity 1 to 3 on construction. GetItem returns an amount only for coin drops.
 */
using UnityEngine;

public class DropItem
{
    public int id;
    public int rarity;
    public string dropItemId;
    public DROP_TYPE type;
    public string dropItem;
    public float dropPro;

    public DropItem(float pro, string _dropItemId)
    {
        dropPro = pro;
        dropItemId = _dropItemId;

        // The code needs a ';' separator and a numeric part before it; otherwise the split or
        // parse throws here, outside the rarity try block.
        string[] ItemCeckIn = dropItemId.Split(';');

        type = (DROP_TYPE)(int.Parse(ItemCeckIn[0]));
        dropItem = ItemCeckIn[1];
        DecisionRarity(type, dropItem);
    }

    public DropItem(string _dropItemId)
    {
        dropItemId = _dropItemId;

        string[] ItemCeckIn = dropItemId.Split(';');

        type = (DROP_TYPE)(int.Parse(ItemCeckIn[0]));
        dropItem = ItemCeckIn[1];

        DecisionRarity(type, dropItem);
    }

    private void DecisionRarity(DROP_TYPE _type, string _dropItem)
    {
        try
        {
            switch (_type)
            {
                // Confrim Items
                case DROP_TYPE.Weapon:
                    // Weapon rarity is compressed: 3 becomes 2, anything above 3 becomes 3, lower
                    // values stay as they are.
                    rarity = WeaponFactory.Instance().CreateWeapon(_dropItem).rarity;

                    if (rarity == 3)
                    {
                        rarity = 2;
                    }
                    else if (rarity > 3)
                    {
                        rarity = 3;
                    }
                    break;
                case DROP_TYPE.Gem:
                    rarity = 3;
                    break;
                case DROP_TYPE.Coin:
                    // Amounts map to rarity by size: 499 gives 1, 750 gives 2, 1000 or more gives
                    // 3; friend value uses the same bands.
                    int c = int.Parse(_dropItem);
                    if (c >= 500 && c < 1000)
                    {
                        rarity = 2;
                    }
                    else if (c >= 1000)
                    {
                        rarity = 3;
                    }
                    else
                    {
                        rarity = 1;
                    }
                    break;
                case DROP_TYPE.FriendValue:
                    int fv = int.Parse(_dropItem);
                    if (fv >= 500 && fv < 1000)
                    {
                        rarity = 2;
                    }
                    else if (fv >= 1000)
                    {
                        rarity = 3;
                    }
                    else
                    {
                        rarity = 1;
                    }
                    break;
                default:
                    rarity = 1;
                    break;
            }
        }
        catch
        {
            // Any failure while grading, such as an unparsable amount or a weapon lookup error,
            // falls back to rarity 1.
            rarity = 1;
        }

    }

    public int GetItem()
    {
        // Stays 0 for every type but Coin, whose item text is parsed as the count.
        int number = 0;

        switch (type)
        {
            case DROP_TYPE.Weapon:
                break;
            case DROP_TYPE.Gem:
                break;
            case DROP_TYPE.Coin:
                number = int.Parse(dropItem);
                break;
            case DROP_TYPE.FriendValue:
                break;
        }
        return number;
    }
}
