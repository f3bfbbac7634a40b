/// <summary>
/// Saves the player's progress through ES2, each value under a tag of its own.
/// </summary>
public class LoadInfo {
	/// <summary>
	/// Saves what the bike shop changes: dollars, gold, the bought bikes and the chosen bike. The shop, the
	/// only caller, passes 1 as it is left.
	/// </summary>
	public static void SaveInfo (int state) {
		ES2.Save (MotoState.dola, "dola?encrypt=true&password=PASSWORD_PLACEHOLDER");
		ES2.Save (MotoState.gold, "gold?encrypt=true&password=PASSWORD_PLACEHOLDER");
		ES2.Save (MotoState.buyMoto, "buyMoto?encrypt=true&password=PASSWORD_PLACEHOLDER");
		ES2.Save (MotoState.state_moto, "state_moto?encrypt=true&password=PASSWORD_PLACEHOLDER");
	}
}
