using UnityEngine;

/// <summary>
/// The character's hit points and the blood screen shown when it is hit.
/// </summary>
public class UIGameManager : MonoBehaviour
{
    public static UIGameManager Instance;

    public int hp = 3;

    [SerializeField] private GameObject bloodScreen;
    [SerializeField] private float bloodScreenTime = 0.3f;
    private float bloodScreenTimer;

    private void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Takes one hit point, not below 0.
    /// </summary>
    public void HitCharacter()
    {
        if (hp > 0)
            hp--;
    }

    /// <summary>
    /// Shows the blood screen; Update hides it again after bloodScreenTime seconds.
    /// </summary>
    public void HitBloodScreen()
    {
        bloodScreen.SetActive(true);
        bloodScreenTimer = bloodScreenTime;
    }

    private void Update()
    {
        if (bloodScreenTimer <= 0)
            return;

        bloodScreenTimer -= Time.deltaTime;
        if (bloodScreenTimer <= 0)
            bloodScreen.SetActive(false);
    }
}
