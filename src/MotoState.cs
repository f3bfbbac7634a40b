/// <summary>
/// The game's shared state, read and changed by the scripts of every scene.
/// </summary>
public class MotoState {
	/// <summary>
	/// The chosen bike, 1 to 6.
	/// </summary>
	public static int state_moto = 1;
	public static int dola;
	public static int gold;
	/// <summary>
	/// The six bikes' prices, indexed by state_moto - 1; bike 1 is free.
	/// </summary>
	public static int[] costMoneyMoto = new int[6]{ 0, 1000, 2000, 3000, 4000, 5000 };
	public static int[] costCoinMoto = new int[6]{ 0, 10000, 20000, 30000, 40000, 50000 };
	public static bool[] buyMoto = new bool[6]{ true, false, false, false, false, false };
	public static int check_achievement_view;
	public static bool check_sound = true;
	public static int soluongkhien;
	/// <summary>
	/// The equipped melee weapon and gun, 1 to 4.
	/// </summary>
	public static int state_coldWeapon = 1;
	public static int state_hotWeapon = 1;
	/// <summary>
	/// The run's totals that the notices read.
	/// </summary>
	public static int distance;
	public static int kill;
	public static int nitro;
	public static int coin;
}
