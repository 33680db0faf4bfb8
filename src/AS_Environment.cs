/// <summary>
/// The sniper kit's custom environment setup (AS_SniperKit.Environment); the game sets none of it.
/// </summary>
public class AS_Environment
{
}
