/// <summary>
/// Values shared between scenes and scripts for the life of the process.
/// </summary>
public class StaticManager {

	public static int enemyToKill;
}
