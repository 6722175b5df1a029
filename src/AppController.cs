/// <summary>
/// The player's settings shared by every scene: sound, music and the chosen dog.
/// </summary>
public class AppController {

	public static bool IsSound = true;
	public static bool IsMusic = true;
	public static int DogNumber;
}
