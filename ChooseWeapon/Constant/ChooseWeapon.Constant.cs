/// <summary>
/// CharacterBase and Character_Friend import this namespace; nothing in it is used.
/// </summary>
namespace ChooseWeapon.Constant
{
}
