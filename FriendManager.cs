/*
 * Backs a friend-weapon selection list on the shared package. Clicking an item forwards its string
 * to the stage control UI object, then the list clears itself.
 */
using UnityEngine;

public class FriendManager : ListManager
{
    public FriendManager()
    {

    }

    public override void Init()
    {
        package = GameRunningData.m_pIns.package;
        ItemNumber = package.weapons.Count;
        originNumber = 0;
        weaponFrame = FrameType.Stage_FriendWeapon;
        enterWay = WayToPackage.None;
        curDataInfo = DataSort.Stage_FriendSelect;
    }
    public override void Invoke_Item(string _str)
    {
        // int.Parse throws on a non-numeric item string, before any message is sent or items are
        // removed.
        currentSelected = int.Parse(_str);
        GameObject controller = GameObject.Find("UIMenu_StageControl");
        if (controller != null)
        {
            controller.SendMessage(Invoke_MethodString.Invoke_ClickFriend, _str);
        }
        else
        {
            Debug.LogError(" controller == null ");
        }

        this.RemoveItems();
    }
}
