/*
 * Plays a box-opening animation for a DropItem given to PlayMyAnim, and shows the reward when
 * AnimationCallback runs. The callback fills the coin and friend-value texts by drop type and
 * hides the box's own mesh. It then clones Item under the same parent, turns off all of its
 * children, and turns on the child for the drop type, playing a rarity animation for weapons and
 * materials. PlayMyAnim must run before AnimationCallback, because the callback reads the stored
 * drop item.
 */
using UnityEngine;

public class OpenBoxListener : MonoBehaviour
{
    public GameObject sprite;
    public MeshRenderer meshRender;
    public Animation animation;
    DropItem dropItem;

    public GameObject Item;
    public Animation itemAnimation;
    public SpriteText coins;
    public SpriteText friendValue;
    // Use this for initialization
    void Start()
    {
        sprite.SetActiveRecursively(false);
        // Replaces whatever meshRender was set to with this object's own MeshRenderer.
        meshRender = GetComponent<MeshRenderer>();
    }

    public void PlayMyAnim(DropItem _dropItem)
    {
        animation.Play();
        this.dropItem = _dropItem;
    }

    public void AnimationCallback()
    {
        sprite.SetActiveRecursively(true);
        meshRender.enabled = false;
        

        switch (dropItem.type)
        {
                
            case DROP_TYPE.Weapon:
            case DROP_TYPE.Material:
                coins.Text = "";
                friendValue.Text = "";
                break;
            case DROP_TYPE.Coin:
                // Coin and friend-value drops show the dropItem string directly.
                coins.Text = dropItem.dropItem;
                friendValue.Text = "";
                break;
            case DROP_TYPE.FriendValue:
                coins.Text = dropItem.dropItem;
                friendValue.Text = dropItem.dropItem;
                break;
            case DROP_TYPE.Gem:
                coins.Text = "";
                friendValue.Text = "";
                break;

        }

        GameObject go = (GameObject)Instantiate(Item, new Vector2(transform.position.x, 0), Quaternion.identity);
        go.transform.parent = Item.transform.parent;
        // Placed at this object's local x, at y -25 and z -20.
        go.transform.localPosition = new Vector3(transform.localPosition.x, -25, -20);
        for (int i = 0; i < go.transform.childCount; i++)
        {
            go.transform.GetChild(i).gameObject.SetActiveRecursively(false);
        }

        // Child 3 is used for weapons and materials, child 2 for coins and friend value, and child
        // 1 for gems.
        switch (dropItem.type)
        {
            case DROP_TYPE.Weapon:
            case DROP_TYPE.Material:
                go.transform.GetChild(3).gameObject.SetActiveRecursively(true);
                PackedSprite boxSprite = go.transform.GetChild(3).GetComponent<PackedSprite>();
                // Rarity 1, 2 and 3 play animations 0, 1 and 2; other rarities play none.
                switch(dropItem.rarity)
                {
                    case 1:
                        boxSprite.PlayAnim(0);
                        break;
                    case 2:
                        boxSprite.PlayAnim(1);
                        break;
                    case 3:
                        boxSprite.PlayAnim(2);
                        break;
                }
                break;

            case DROP_TYPE.Coin:
                go.transform.GetChild(2).gameObject.SetActiveRecursively(true);
                break;
            case DROP_TYPE.FriendValue:
                go.transform.GetChild(2).gameObject.SetActiveRecursively(true);

                break;
            case DROP_TYPE.Gem:
                go.transform.GetChild(1).gameObject.SetActiveRecursively(true);
                break;

        }
        itemAnimation.Play();
    }
}
