/*
 * Base for the stage themes: holds a background colour and seven spawn hooks that do nothing
 * unless a subclass overrides them.
 */
using UnityEngine;

public class StageInfo : MonoBehaviour
{
	public Color bgColor = Color.white;

	public virtual void SpawnFirstNormal()
	{
		
	}

	public virtual void SpawnFirstSpecial()
	{
		
	}

	public virtual void SpawnSecondNormal()
	{
		
	}

	public virtual void SpawnSecondSpecial()
	{
		
	}

	public virtual void SpawnThirdNormal()
	{
		
	}

	public virtual void SpawnThirdSpecial()
	{
		
	}

	public virtual void SpawnBoss()
	{
		
	}
}
