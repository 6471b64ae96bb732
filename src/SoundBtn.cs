/*
 * Toggles the saved SoundState preference between 1 and 0 on click and shows the matching sprite
 * on this object's Image, also at Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class SoundBtn : MonoBehaviour
{
    public Sprite soundOnSprite;
    public Sprite soundOffSprite;
    // Start is called before the first frame update
    void Start()
    {
        ShowSoundSpriteInSoundState();
    }

    public void OnSoundBtnClick(){
        //改变游戏中的声音管理标志：状态
        if (PlayerPrefs.GetInt("SoundState", 1) == 1)
        {
            // A missing key counts as on, so the first click stores 0.
            PlayerPrefs.SetInt("SoundState", 0);
        }
        else
        {
            PlayerPrefs.SetInt("SoundState", 1);
        }

        ShowSoundSpriteInSoundState();
    }

    private void ShowSoundSpriteInSoundState(){
        // Any stored value other than 0 shows the on sprite.
        if (PlayerPrefs.GetInt("SoundState", 1) == 0)
        {
            this.GetComponent<Image>().sprite = soundOffSprite;
        }
        else
        {
            this.GetComponent<Image>().sprite = soundOnSprite;
        }
    }
}
