/*
 * Acts as a touch-driven chapter button on the main menu. On Start, and again on each OnEnable, it
 * reads a saved per-chapter flag into IsNewGame; a value of -1 dims the sprite and makes Update
 * ignore touches. A touch that begins on the Button collider starts ButtonPress. ButtonPress plays
 * the click sound and press animation, fades out the menu music, and writes the chapter choice and
 * two weapon slots. It then fades the screen to black and loads scene index 4.
 */
using System;
using UnityEngine;

[Serializable]
public class ChapterSelectButton : MonoBehaviour
{
    public GameObject Button;
    public PackedSprite ButtonSprite;
    public FadeController FadeSprite;
    public bool isLoading;
    /// <summary>
    /// Holds the PlayerPrefs flag for this button's chapter. GetInt returns 0 for a missing key, so
    /// only an explicit -1 locks the button.
    /// </summary>
    public int IsNewGame;
    private GameManager manager;
    public MusicMainMenu MenuMusic;
    public AudioClip ButtonSound;
    /// <summary>
    /// Chapter01 is tested before Chapter02, so with both set the button acts as chapter one. With
    /// neither set, IsNewGame keeps its serialized value.
    /// </summary>
    public bool Chapter01;
    public bool Chapter02;

    public virtual void Start()
    {
        ButtonSprite.PlayAnim(0);
        manager = (GameManager)UnityEngine.Object.FindObjectOfType(typeof(GameManager));
        if (Chapter01)
        {
            IsNewGame = PlayerPrefs.GetInt("NewGame");
        }
        else if (Chapter02)
        {
            IsNewGame = PlayerPrefs.GetInt("NewGameChapterTwo");
        }
        if (IsNewGame == -1) ButtonSprite.SetColor(new Color(255, 255, 255, 0.2f));
    }

    /// <summary>
    /// Repeats the Start setup so the flag is read again each time the menu hierarchy is
    /// reactivated.
    /// </summary>
    public virtual void OnEnable()
    {
        ButtonSprite.PlayAnim(0);
        manager = (GameManager)UnityEngine.Object.FindObjectOfType(typeof(GameManager));
        if (Chapter01)
        {
            IsNewGame = PlayerPrefs.GetInt("NewGame");
        }
        else if (Chapter02)
        {
            IsNewGame = PlayerPrefs.GetInt("NewGameChapterTwo");
        }
        if (IsNewGame == -1) ButtonSprite.SetColor(new Color(255, 255, 255, 0.2f));
    }

    public virtual void Update()
    {
        // Touches are ignored while the chapter is locked (-1). Each touch in its Began phase is
        // raycast up to 1000 units from the main camera, and only a hit on Button starts a press.
        if (Button && IsNewGame != -1)
        {
            var items = Input.touches;
            for (var i = 0; i < items.Length; i++)
            {
                var item = items[i];
                var ray = Camera.main.ScreenPointToRay(item.position);
                RaycastHit hitInfo = new RaycastHit();
                if (item.phase == TouchPhase.Began)
                {
                    if (Physics.Raycast(ray, out hitInfo, 1000) && (hitInfo.collider.gameObject == Button))
                    {
                        StartCoroutine(ButtonPress());
                    }
                }
            }
        }
    }

    public virtual System.Collections.IEnumerator ButtonPress()
    {
        AudioSource.PlayClipAtPoint(ButtonSound, Camera.main.transform.position);
        MenuMusic.StartCoroutine(MenuMusic.MusicFade());
        ButtonSprite.PlayAnim(1);
        yield return new WaitForSeconds(0.5f);
        ButtonSprite.PlayAnim(0);
        // Both chapter branches clear SurvivalMode and ZombieMode so the next scene runs as a
        // story chapter. Each branch writes its own weapon1 value (7 or 8) and weapon2 = 1 to
        // PlayerPrefs.
        manager.SurvivalMode = false;
        if (Chapter01)
        {
            manager.Chapter01 = true;
            manager.Chapter02 = false;
            manager.SurvivalMode = false;
            manager.ZombieMode = false;
            PlayerPrefs.SetInt("weapon1", 7);
            PlayerPrefs.SetInt("weapon2", 1);
        }
        else if (Chapter02)
        {
            manager.Chapter01 = false;
            manager.Chapter02 = true;
            manager.SurvivalMode = false;
            manager.ZombieMode = false;
            PlayerPrefs.SetInt("weapon1", 8);
            PlayerPrefs.SetInt("weapon2", 1);
        }
        FadeSprite.StartCoroutine(FadeSprite.FadeToBlack());
        // The one-second wait gives the fade coroutine time to run before build index 4 replaces
        // this scene.
        yield return new WaitForSeconds(1);
        Application.LoadLevel(4);
    }

    public virtual void Main()
    {
    }
}
