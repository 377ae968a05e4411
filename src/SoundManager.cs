/// <summary>
/// Music and sound effects. Nothing is played on this machine; the music and the last effect
/// asked for are kept.
/// </summary>
public class SoundManager
{
	public static SoundManager Instance = new SoundManager();

	public string Music { get; private set; }

	public string LastSound { get; private set; }

	public void PlayInGameMusic()
	{
		Music = "in_game";
	}

	public void PlayTaskCompletionSound()
	{
		LastSound = "task_completion";
	}

	public void PlayGatherMarchSound()
	{
		LastSound = "gather_march";
	}

	public void PlayAttackMarchSound()
	{
		LastSound = "attack_march";
	}
}
