/// <summary>
/// Three weapon kinds, valued 0, 1 and 2 in declared order.
/// </summary>
public enum Weapon
{
	Pistol, Revolver, AssaultRifle
}
