/// <summary>
/// Paths under a Resources folder for the game's clips, passed to AudioEngine.PlaySound, which
/// loads each clip with Resources.Load and caches it under that same string.
/// </summary>
public class Sounds {
	public static string BAGARRE = "Sounds/Bagarre";
	public static string BAD = "Sounds/Bad";
	public static string GOOD = "Sounds/Good";
	public static string PERFECT = "Sounds/Perfect";
	public static string MISS = "Sounds/Miss";
	public static string MAD = "Sounds/Mad";
	public static string PLAQUAGE = "Sounds/plaquage";
	public static string PAPER = "Sounds/paper";
	public static string PAUSABLE = "Sounds/pausable";
	public static string PLAYER = "Sounds/footstep";
	public static string AMBIANT = "Sounds/ambiant";
	public static string PLAYER_RUN = "Sounds/runStep";
	public static string SIFFLET = "Sounds/Sifflet";
}
