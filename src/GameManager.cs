using UnityEngine;

/// <summary>
/// Plays the break effects and shakes the camera.
/// </summary>
public class GameManager : MonoBehaviour
{
    public static GameManager Instance;

    private float shakeAngle;
    private float shakeTime;

    private void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Moves the given system to pos and emits emitCount particles from it.
    /// </summary>
    public void BrokenEffect(ParticleSystem particle, Vector3 pos, int emitCount)
    {
        particle.transform.position = pos;
        particle.Emit(emitCount);
    }

    /// <summary>
    /// Rolls the main camera to a random angle between -angle and angle every frame for time seconds;
    /// a new call starts it again.
    /// </summary>
    public void ShakeRotateCamera(float angle, float time)
    {
        shakeAngle = angle;
        shakeTime = time;
    }

    private void Update()
    {
        if (shakeTime <= 0)
            return;

        shakeTime -= Time.deltaTime;
        if (shakeTime > 0)
            Camera.main.transform.rotation = Quaternion.Euler(0, 0, Random.Range(-shakeAngle, shakeAngle));
        else
            Camera.main.transform.rotation = Quaternion.identity;
    }
}
