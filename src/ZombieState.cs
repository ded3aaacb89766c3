/// <summary>
/// Two zombie states; Idle, value zero, is the default.
/// </summary>
public enum ZombieState
{
	Idle, Walk
}
