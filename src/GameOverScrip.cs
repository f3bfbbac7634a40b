/// <summary>
/// The state of the run; the shield works only in GAME_PLAY.
/// </summary>
public class GameOverScrip {
	public const int GAME_PLAY = 1;
	public static int state = GAME_PLAY;
}
