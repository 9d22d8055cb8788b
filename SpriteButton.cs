using UnityEngine;

/// <summary>
/// Marks a battle weapon prefab's sprite as a button; WeaponManager only looks it up.
/// </summary>
public class SpriteButton : MonoBehaviour
{
}
