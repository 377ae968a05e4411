/// <summary>
/// Music and sound effects. Nothing is played on this machine.
/// </summary>
public class SoundManager
{
	public static SoundManager Instance = new SoundManager();

	public void PlayInGameMusic()
	{
	}

	public void PlayTaskCompletionSound()
	{
	}

	public void PlayGatherMarchSound()
	{
	}

	public void PlayAttackMarchSound()
	{
	}
}
