/// <summary>
/// Store product ids for the four coin packs, shared by the shop screen and the purchase setup.
/// </summary>
public class Constant
{
    public const string COIN_100 = "meldarex_coin_100";
    public const string COIN_400 = "meldarex_coin_400";
    public const string COIN_700 = "meldarex_coin_700";
    public const string COIN_1000 = "meldarex_coin_1000";
}
