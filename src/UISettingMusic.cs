/*
 * Volume-only panel. initSettingMusic shows it and places both sliders at the given values. Slider
 * callbacks pass each change to SoundManager, and OnBack only hides the panel.
 */
using UnityEngine;
using DevelopEngine;
public class UISettingMusic :UIBase {

public UISlider musicSlider;
public UISlider soundSlider;

public void initSettingMusic(float musicVolume, float soundVolume)
{
    SetVisible(true);
    musicSlider.sliderValue = musicVolume;
    soundSlider.sliderValue = soundVolume;
}

#region action

/// <summary>
/// 返回按钮响应
/// </summary>
public void OnBack()
{
    SetVisible(false);
}

/// <summary>
/// 音乐相关操作
/// </summary>
public void OnMusicVauleChange(float musicValue)
{
    MonoSingleton<SoundManager>.Instance.SetMusicValue(musicValue);
}
public void OnSoundValueChange(float soundValue)
{
    MonoSingleton<SoundManager>.Instance.setSoundValue(soundValue);
}
#endregion
}
